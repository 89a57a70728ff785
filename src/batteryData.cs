/*
 * Registers the battery-pack product held in battery. Each public field of that class bearing a
 * CountableProductAttribute is passed, with its FieldInfo, to the attribute's Register method.
 */
using System.Reflection;
using Mafi;
using Mafi.Base;
using Mafi.Core.Mods;
using Mafi.Core.Products;
using Mafi.Localization;

namespace ComprehensiveFactoryMod
{
    //易用电池组data
    public class batteryData : IModData
    {
        public void RegisterData(ProtoRegistrator registrator)
        {
            foreach (FieldInfo fieldInfo in typeof(battery).GetFields())
            {
                if (fieldInfo.GetCustomAttribute<CountableProductAttribute>() is CountableProductAttribute countableProductAttribute)
                {
                    countableProductAttribute.Register(registrator, fieldInfo);
                    Log.Info(" 注册电池组");
                }
            }
        }
    }

    public static class battery
    {
        /// <summary>
        /// The recipe IDs in FactoryLIDs use batteryDUIRecipe and batteryDUI1 to batteryDUI4, so
        /// this product's ID text, batteryDUI, stays distinct from all of them.
        /// </summary>
        [CountableProduct("Assets/TortaLin/OBJ/Container_1C 1.prefab", "电池组",
        "Assets/LorvoVo/Icons/batteryDUI.png", false, false, false, 0, null, null, 1.0, false, false, false, default(CountableProductStackingMode), false, false)]
        public static readonly ProductProto.ID batteryDUI = new ProductProto.ID("batteryDUI");
    }
}
