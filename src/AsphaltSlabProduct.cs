/*
 * Declares the asphalt slab product ID; the attribute on the field carries its prefab, display
 * name and icon path, and is read when AsphaltProductsData scans this class.
 */
using Mafi.Base;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;
using Mafi.Localization;

namespace ComprehensiveFactoryMod
{
    /// 沥青
    public static class AsphaltSlabProduct
    {
        [CountableProduct("Assets/Base/Products/Countable/RecyclablesPressed.prefab", "沥青", "Assets/LorvoVo/Icons/LiQing.png", false, false, false, 0, null, null, 1.0, false, false, false, default(CountableProductStackingMode), false, false)]
        public static readonly ProductProto.ID AsphaltSlab = new ProductProto.ID("AsphaltSlab");
    }
}
