/*
 * Registers the KW/h product held in Pows by reflecting over that class's public fields and
 * handing each one marked with CountableProductAttribute to that attribute's Register method.
 */
using System.Reflection;
using Mafi;
using Mafi.Base;
using Mafi.Core.Mods;
using Mafi.Core.Products;
using Mafi.Localization;

namespace ComprehensiveFactoryMod
{
    //电data
    public class PowsData : IModData
    {
        public void RegisterData(ProtoRegistrator registrator)
        {
            foreach (FieldInfo fieldInfo in typeof(Pows).GetFields())
            {
                if (fieldInfo.GetCustomAttribute<CountableProductAttribute>() is CountableProductAttribute countableProductAttribute)
                {
                    countableProductAttribute.Register(registrator, fieldInfo);
                    Log.Info(" 注册电");
                }
            }
        }
    }
    //KW/h储存
    public static class Pows
    {
        /// <summary>
        /// The fuel station refers to this ID through Pows.PowsDUI as its fuel, so this is the
        /// product it stores and transfers.
        /// </summary>
        [CountableProduct("Assets/TortaLin/OBJ/Container_1C 2.prefab", "KW/h",
        "Assets/TortaLin/OBJ/PowsDUI.png", false, false, false, 0, null, null, 1.0, false, false, false, default(CountableProductStackingMode), false, false)]
        public static readonly ProductProto.ID PowsDUI = new ProductProto.ID("PowsDUI");
    }
}
