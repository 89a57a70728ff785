using Mafi;
using Mafi.Core.Buildings.RainwaterHarvesters;
using Mafi.Core.Factory.Machines;

namespace ComprehensiveFactoryMod
{
    /// 综合工厂 - ID分类类
    public static partial class FactoryLIDs
    {
        /// 工艺类建筑物ID
        public static partial class Machines
        {
            /// 综合生产工厂ID
            public static readonly MachineProto.ID ComprehensiveProductionPlant = new MachineProto.ID("Comprehensive_Factory_V1");
        }
        
        /// 建筑物ID分类
        public static partial class Buildings
        {
            /// 高级雨水收集器
            public static readonly RainwaterHarvesterProto.ID AdvancedRainwaterHarvester = new RainwaterHarvesterProto.ID("AdvancedRainwaterHarvester");
        }
    }
}
