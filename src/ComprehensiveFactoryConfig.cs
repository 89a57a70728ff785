/*
 * Holds the mod's saved per-game state, namely an electric-train unlock flag and a battery
 * production counter, and writes and reads it through the Mafi blob serializer. Serialize and
 * Deserialize only queue the field work. SerializeData and DeserializeData then handle the fields
 * in a fixed order: version int, bool, count int. The two methods must stay in step, because the
 * reader takes values purely by position.
 */
using Mafi;
using Mafi.Core.Game;
using Mafi.Localization;
using Mafi.Serialization;

namespace ComprehensiveFactoryMod
{
    /// 综合工厂配置
    [GlobalDependency(RegistrationMode.AsEverything, false)]
    [GenerateSerializer(false, null, 0)]
    public sealed class ComprehensiveFactoryConfig : IConfig
    {
        /// <summary>
        /// Set from the version int read at load. It is never written back, because SerializeData
        /// always writes CURRENT_SAVE_VERSION in its place.
        /// </summary>
        public int LoadedSaveVersion { get; set; }

        // 是否解锁电动火车
        public bool ElectricTrainUnlocked { get; set; }
        
        // 自动电池已生产数量
        public int BatteryProductionCount { get; set; }

        // 存储文件的迭代版本
        public static int CURRENT_SAVE_VERSION = 8;

        // 序列化方法
        public static void Serialize(ComprehensiveFactoryConfig value, Mafi.Serialization.BlobWriter writer)
        {
            // The field data is queued only when TryStartClassSerialization returns true.
            if (writer.TryStartClassSerialization(value))
            {
                writer.EnqueueDataSerialization(value, SerializeData);
            }
        }
        
        private static void SerializeData(object obj, Mafi.Serialization.BlobWriter writer)
        {
            var value = (ComprehensiveFactoryConfig) obj;
            
            // 存储版本号
            writer.WriteInt(CURRENT_SAVE_VERSION);
            
            // 是否解锁电动火车
            writer.WriteBool(value.ElectricTrainUnlocked);
            
            // 自动电池已生产数量
            writer.WriteInt(value.BatteryProductionCount);

        }

        // 反序列化方法
        public static ComprehensiveFactoryConfig Deserialize(Mafi.Serialization.BlobReader reader)
        {
            ComprehensiveFactoryConfig config;
            if (reader.TryStartClassDeserialization(out config))
            {
                reader.EnqueueDataDeserialization(config, DeserializeData);
            }

            // The instance is returned even when no data was queued; in that case it is whatever
            // TryStartClassDeserialization produced.
            return config;
        }

        private static void DeserializeData(object obj, Mafi.Serialization.BlobReader reader)
        {
            var value = (ComprehensiveFactoryConfig) obj;
            
            // 加载版本号
            value.LoadedSaveVersion = reader.ReadInt();
            
            // 加载是否解锁电动火车
            value.ElectricTrainUnlocked = reader.ReadBool();
            
            // 加载自动电池已生产数量
            value.BatteryProductionCount = reader.ReadInt();
        }
    }
}
