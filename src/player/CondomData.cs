/*
 * Uses the same reflection-based registration as CondomBData, applied to the Condom ID in
 * CondomProduct. Its attribute passes three arguments, where CondomB's passes a fourth.
 */
using System.Reflection;
using Mafi;
using Mafi.Base;
using Mafi.Core.Mods;
using Mafi.Core.Products;


namespace ComprehensiveFactoryMod
{
    public static class CondomProduct
    {
        // 使用CountableProduct特性确保产品能在原版工厂显示
        // 名称与注册的ID不同, 在游戏中看到的是名称
        [CountableProduct(
            "Assets/Base/Products/Countable/MedicalSupplies3.prefab",
            "避孕套",
            "Assets/LorvoVo/Icons/BYT.png")]
        public static readonly ProductProto.ID Condom = new ProductProto.ID("Condom");
    }

    public class CondomData : IModData
    {
        public void RegisterData(ProtoRegistrator registrator)
        {
            // 利用反射机制自动注册所有标记了Product特性的字段
            var fields = typeof(CondomProduct).GetFields(BindingFlags.Public | BindingFlags.Static);
            // Only the Condom field matches, so exactly one product is registered and one log line
            // is written.
            foreach (var field in fields)
            {
                var attribute = field.GetCustomAttribute<Mafi.Base.CountableProductAttribute>();
                if (attribute != null)
                {
                    // Register receives the field itself, so the ID value stored in the field is
                    // what gets registered.
                    attribute.Register(registrator, field);
                    Mafi.Log.Info($" 注册避孕套产品");
                }
            }
        }
    }
}
