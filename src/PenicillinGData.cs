/*
 * Defines two countable products, PenicillinG and Radium, each with its own registrar. Each
 * registrar reflects over its holder class's public fields and registers those carrying a
 * CountableProductAttribute. Neither registrar touches the other's holder class, so either product
 * registers without the other.
 */
using System.Reflection;
using Mafi;
using Mafi.Base;
using Mafi.Core.Mods;
using Mafi.Core.Products;
using Mafi.Localization;

namespace ComprehensiveFactoryMod
{
    //青霉素
    public class PenicillinGData : IModData
    {
        public void RegisterData(ProtoRegistrator registrator)
        {
            foreach (FieldInfo fieldInfo in typeof(PenicillinGProduct).GetFields())
            {
                // The pattern match both fetches and null-checks the attribute, so unmarked fields
                // are passed over. A field added to PenicillinGProduct with the attribute is
                // registered with no change here.
                if (fieldInfo.GetCustomAttribute<CountableProductAttribute>() is CountableProductAttribute countableProductAttribute)
                {
                    countableProductAttribute.Register(registrator, fieldInfo);
                    Log.Info(" 注册青霉素G");
                }
            }
        }
    }
    public static class PenicillinGProduct
    {
        [CountableProduct("Assets/Base/Products/Countable/MedicalSupplies3.prefab", "青霉素G", 
            "Assets/LorvoVo/Icons/QMSG.png", false, false, false, 0, null, null, 1.0, false, false, false, default(CountableProductStackingMode), false, false)]
        public static readonly ProductProto.ID PenicillinG = new ProductProto.ID("PenicillinG");
    }
    //镭
    public class RadiumData : IModData
    {
        public void RegisterData(ProtoRegistrator registrator)
        {
            // Only RadiumProduct is scanned, so moving the Radium field into another class would
            // stop this method from registering it.
            foreach (FieldInfo fieldInfo in typeof(RadiumProduct).GetFields())
            {
                if (fieldInfo.GetCustomAttribute<CountableProductAttribute>() is CountableProductAttribute countableProductAttribute)
                {
                    countableProductAttribute.Register(registrator, fieldInfo);
                    Log.Info(" 注册镭产品");
                }
            }
        }
    }

    public static class RadiumProduct
    {
        [CountableProduct("Assets/Base/Products/Countable/RetiredWaste.prefab", "镭", "Assets/LorvoVo/Icons/Lei.png", false, false, false, 0, null, null, 1.0, false, false, false, default(CountableProductStackingMode), false, false)]
        public static readonly ProductProto.ID Radium = new ProductProto.ID("Radium");
    }
}
