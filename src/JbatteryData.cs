/*
 * Registers every public field of Jbattery that carries a CountableProductAttribute as a countable
 * product, letting the attribute perform the registration with the field it sits on.
 */
using System.Reflection;
using Mafi;
using Mafi.Base;
using Mafi.Core.Mods;
using Mafi.Core.Products;
using Mafi.Localization;

namespace ComprehensiveFactoryMod
{
    //古老电池组data
    public class JbatteryData : IModData
    {
        public void RegisterData(ProtoRegistrator registrator)
        {
            foreach (FieldInfo fieldInfo in typeof(Jbattery).GetFields())
            {
                // The pattern match skips fields without the attribute, and the log line is
                // written once per registered field.
                if (fieldInfo.GetCustomAttribute<CountableProductAttribute>() is CountableProductAttribute countableProductAttribute)
                {
                    countableProductAttribute.Register(registrator, fieldInfo);
                    Log.Info(" 注册旧电池组");
                }
            }
        }
    }

    public static class Jbattery
    {
        /// <summary>
        /// The string arguments are the prefab path, the display name and the icon path.
        /// </summary>
        [CountableProduct("Assets/TortaLin/OBJ/Container_1C.prefab", "旧电池组",
        "Assets/TortaLin/OBJ/JbatteryDUI.png", false, false, false, 0, null, null, 1.0, false, false, false, default(CountableProductStackingMode), false, false)]
        public static readonly ProductProto.ID JbatteryDUI = new ProductProto.ID("JbatteryDUI");
    }
}
