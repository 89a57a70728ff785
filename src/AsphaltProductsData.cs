/*
 * Registers every countable product declared as a public static field of AsphaltSlabProduct, using
 * reflection. Each field that carries CountableProductAttribute has that attribute register
 * itself, given the field, so another annotated field added there needs no change here.
 */
using System.Reflection;
using Mafi;
using Mafi.Core.Mods;
using Mafi.Base;
using Mafi.Localization;
using Mafi.Collections.ImmutableCollections;
using Mafi.Core.Prototypes;
using ComprehensiveFactoryMod;
        
namespace ComprehensiveFactoryMod
{
    /// 沥青产品数据类
    /// 包含原型定义和动态注册逻辑
    /// 动态注册：遍历字段，处理 CountableProduct 属性并注册
    public class AsphaltProductsData : IModData
    {
        /// 注册产品数据
        /// @param registrator 原型注册器
        public void RegisterData(ProtoRegistrator registrator)
        {
            // 动态注册 CountableProduct
            var type = typeof(AsphaltSlabProduct);
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var attr = field.GetCustomAttribute<CountableProductAttribute>();
                if (attr != null)
                {
                    attr.Register(registrator, field);
                    // One log line is written per registered field, so with the single annotated
                    // field shown this runs once.
                    Log.Info($" 注册沥青");
                }
            }
        }
    }
}
