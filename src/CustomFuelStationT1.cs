/*
 * Registers one fuel-station building prototype through the fuel-station builder chain, naming the
 * KW/h product from Pows as the fuel it stores and hands out to vehicles.
 */
using Mafi;
using Mafi.Base;
using Mafi.Collections.ImmutableCollections;
using Mafi.Core.Buildings.FuelStations;
using Mafi.Core.Entities.Static;
using Mafi.Core.Mods;
using Mafi.Core.Prototypes;

namespace ComprehensiveFactoryMod
{
    internal partial class CustomFuelStationT1 : IModData
    {
        public void RegisterData(ProtoRegistrator registrator)
        {
            // A capacity of 240 with at most 20 per vehicle means a full station serves 12
            // maximum-size transfers before it needs refilling. All eleven layout rows are
            // thirteen tokens wide, and only the first row carries the vA# token.
            registrator.FuelStationProtoBuilder.Start("换电站", CustomFuelStationT1.CustomT1FuelStationId).Description(this.CreateDescription()).SetCost(Costs.Buildings.FuelStationT1, false).SetFuelProto(Pows.PowsDUI).SetCapacity(240).SetMaxTransferQuantityPerVehicle(20).SetCategories(Ids.ToolbarCategories.Vehicles).SetLayout("(9)(3)(3)(3)vA#(3)(9)(3)(3)(3)(3)(3)(3)", "(9)(3)(3)(3)(3)(3)(9)(3)(3)(3)(3)(3)(3)", "(9)(3)(3)(3)(3)(3)(9)(3)(3)(3)(3)(3)(3)", "(9)(3)(3)(3)(3)(3)(9)(3)(3)(3)(3)(3)(3)", "(9)(3)(3)(3)(3)(3)(9)(3)(3)(3)(3)(3)(3)", "(9)(3)(3)(3)(3)(3)(9)(3)(3)(3)(3)(3)(3)", "(9)(3)(3)(3)(3)(3)(9)(3)(3)(3)(3)(3)(3)", "(9)(3)(3)(3)(3)(3)(9)(3)(3)(3)(3)(3)(3)", "(9)(3)(3)(3)(3)(3)(9)(3)(3)(3)(3)(3)(3)", "(9)(3)(3)(3)(3)(3)(9)(3)(3)(3)(3)(3)(3)", "(9)(3)(3)(3)(3)(3)(9)(3)(3)(3)(3)(3)(3)").SetPrefabPath("Assets/IXRORIO/aop/Warehouse_1A.prefab").SetCustomIconPath("Assets/LorvoVo/Icons/CustomFuelStationT1.png").EnableInstancedRendering(default(ImmutableArray<string>)).BuildAndAdd();
        }

        /// 换电站描述
        private string CreateDescription()
        {
            return "为电动车辆换上充满电的 KW/h 电池组的换电站";
        }

        /// <summary>
        /// The builder receives this ID, so the string, not the field name, is the prototype's
        /// identity.
        /// </summary>
        private static readonly StaticEntityProto.ID CustomT1FuelStationId = new StaticEntityProto.ID("CustomFuelStationT1");
    }
}
