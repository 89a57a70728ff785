/*
 * Defines one truck prototype with a 2000-unit capacity, the modular truck model and a fuel tank
 * that takes Pows.PowsDUI, then makes it buildable at three vehicle depots. The constructor
 * prepares a description template with two placeholders. RegisterData builds the truck through
 * CreateBatteryT1 and adds the returned proto to each depot. CreateFuelTank builds nothing itself:
 * it returns a function that the truck builder calls with its own fuel tank builder.
 */
using System;
using Mafi;
using Mafi.Core.Mods;
using Mafi.Base;
using Mafi.Core;
using Mafi.Core.Prototypes;
using Mafi.Core.Entities;
using Mafi.Core.Entities.Dynamic;
using Mafi.Core.Products;
using Mafi.Core.Vehicles;
using Mafi.Core.Vehicles.Trucks;
using Mafi.Core.Buildings.VehicleDepots;
using Mafi.Localization;
using Mafi.Core.PathFinding;
using Mafi.Core.Roads;
using Mafi.Core.Factory;

namespace ComprehensiveFactoryMod
{
    internal class BatteryT1 : IModData
    {
        /// <summary>
        /// These numbers are reused in several places. T3_CAPACITY is both the cargo capacity and
        /// the number shown in the description. T3_FUEL_TANK sizes the tank and also sets the build
        /// time in seconds. T3_DURATION is the tank's base runtime in minutes and also the second
        /// dumping distance in tiles.
        /// </summary>
        private const int T3_CAPACITY = 2000;
        private const int T3_FUEL_TANK = 40;
        private const int T3_DURATION = 20;
        private static readonly Fix32 T3_TRANSFER_SCALE = Fix32.Quarter; // 传输速度0.25
        /// <summary>
        /// Read only when a tank burns Ids.Products.Diesel, and at 0% that polluted-air output gets
        /// a zero ratio.
        /// </summary>
        private static readonly Percent DIESEL_POLLUTION_RATIO = 0.Percent();
        private LocStr2 truckDesc;
        public BatteryT1()
        {
            var vehicleId = new DynamicEntityProto.ID("BatteryT1");
            // The template has two slots: {0} for the capacity and {1} for the clearance height of
            // the transport facilities the truck can pass through. CreateBatteryT1 fills both
            // once.
            truckDesc = Loc.Str2(vehicleId.ToString() + "__desc", "T2外观的电力重载卡车，容量{0}。可通过高度≥{1}的运输设施。", "");
        }
        public void RegisterData(ProtoRegistrator registrator)
        {
            var truck = CreateBatteryT1(registrator.TruckProtoBuilder, registrator);
            // GetOrThrow throws if a depot prototype is absent, so all three depots must already
            // be registered before this runs. Each call adds the same truck proto to that depot's
            // buildable list.
            registrator.PrototypesDb.GetOrThrow<VehicleDepotProto>(Ids.Buildings.VehiclesDepot).AddBuildableEntity(truck);
            registrator.PrototypesDb.GetOrThrow<VehicleDepotProto>(Ids.Buildings.VehiclesDepotT2).AddBuildableEntity(truck);
            registrator.PrototypesDb.GetOrThrow<VehicleDepotProto>(Ids.Buildings.VehiclesDepotT3).AddBuildableEntity(truck);
        }
        /// <summary>
        /// 创建燃料罐的辅助方法
        /// </summary>
        /// <param name="vehicleId">车辆ID</param>
        /// <param name="reserve">预留时间</param>
        /// <param name="fuelProductId">燃料产品ID</param>
        /// <param name="tankSize">燃料罐大小</param>
        /// <param name="baseDuration">基础续航时间</param>
        /// <returns>返回一个创建燃料罐的函数</returns>
        private Func<FuelTankProtoBuilder, FuelTankProto> CreateFuelTank(
            DynamicEntityProto.ID vehicleId,
            Duration reserve,
            ProductProto.ID fuelProductId,
            Quantity tankSize,
            Duration baseDuration)
        {
            // The lambda captures the arguments, so the tank is built later with whatever builder
            // the truck passes in. It chains reserve, fuel product, tank size and base duration
            // onto that builder's state.
            return (tb =>
            {
                var state = tb.Start(vehicleId).SetReserve(reserve).SetProduct(fuelProductId, tankSize, baseDuration);
                // Only a diesel tank gets a polluted-air waste output; any other fuel skips this
                // branch and the tank is built without one.
                if (fuelProductId == Ids.Products.Diesel)
                {
                    // 柴油污染
                    state.SetWasteProduct(Ids.Products.PollutedAir, DIESEL_POLLUTION_RATIO);
                }
                return state.BuildTank();
            });
        }

        /// <summary>
        /// Assembles the whole truck proto from the constants and adds it to the prototype database
        /// through BuildAndAdd. It returns the proto so RegisterData can attach it to the depots.
        /// </summary>
        private TruckProto CreateBatteryT1(TruckProtoBuilder builder, ProtoRegistrator registrator)
        {
            var id = new DynamicEntityProto.ID("BatteryT1");
            // Looks up the T2 truck vehicle group, and throws if that group is not registered yet.
            VehicleGroupProto vehicleGroupT2 = registrator.PrototypesDb.GetOrThrow<VehicleGroupProto>(Ids.VehicleGroups.TrucksT2);
            
            // 创建燃料罐
            var fuelTank = CreateFuelTank(
                id, 
                15.Minutes(), 
                Pows.PowsDUI, // 燃料产品
                new Quantity(T3_FUEL_TANK), // 燃料罐大小
                T3_DURATION.Minutes()); // 续航时间
            
            // 添加排气粒子效果
            Option<VehicleExhaustParticlesSpec> exhaustParticlesSpec = new VehicleExhaustParticlesSpec(
                new string[] { "Exhaust_left", "Exhaust_right" }, 
                12f, 32f, 100f, 3f, 5f);
            
            // The description is formatted once with ("2000", "2") and stored as an
            // already-localized string under the ID plus "_formatted", so it is not looked up for
            // translation again. The exhaust spec places particles at the Exhaust_left and
            // Exhaust_right submodels. Three attachments are registered under the ID plus _Tank,
            // _FlatBed and _Dump: the tank accepts only FluidProductProto products, the flatbed
            // only CountableProductProto products, and the dump is given no product filter.
            return builder
                   .Start("电动重载卡车", id)
                   .SetVehicleGroup(vehicleGroupT2)
                   .Description(LocalizationManager.CreateAlreadyLocalizedStr(id.ToString() + "_formatted", truckDesc.Format(T3_CAPACITY.ToString(), "2").Value)) // 容量(T3) + 需要的运输设施高度
                   .SetCosts(Mafi.Base.Costs.Vehicles.TruckT1) // 生产成本 - 使用T1卡车成本
                   .SetDurationToBuild(T3_FUEL_TANK.Seconds())
                   .SetCapacity(T3_CAPACITY)
                   .SetTransferDurationScale(T3_TRANSFER_SCALE)
                   .SetDumpingDistance(2.Tiles(), T3_DURATION.Tiles())
                   .SetSizeInMeters(10.0, 2.5, 2.0)
                   .SetWheelDiameter(0.78.Meters())
                   .SetPrefabPath("Assets/Base/Vehicles/ModularTruck/TruckBase.prefab")
                   .SetCustomIconPath("Assets/LorvoVo/Icons/d12.png.png")
                   .SetDrivingData(new DrivingData(0.7.Tiles(), 0.5.Tiles(), 50.Percent(), 
                      0.018.Tiles(), 0.06.Tiles(), 
                      60.Degrees(), 15.Degrees(), 2.5.ToFix32(), 1.0.Tiles(), 1.0.Tiles()))
                   .SetPathFindingParams(new VehiclePathFindingParams(3.Tiles(), SteepnessPathability.VerySteep, HeightClearancePathability._20, 100.Percent(), RoadLaneType.Full))
                   .SetDisruptionByDistance(22, 10)
                   .SetTerrainContactPointsOffsets(new RelTile2f(4.6.Meters(), 1.1.Meters()), new RelTile2f(1.0.Meters(), 1.1.Meters()))
                   .SetDumpedThicknessByDistanceMeters(1.5f, 1.5f, 1.2f, 0.8f)
                   .SetSteeringWheelsSubmodelPaths("wheel_front_left", "wheel_front_right")
                   .SetStaticWheelsSubmodelPaths("wheel_middle_left", "wheel_middle_right",
                      "wheel_back1_left", "wheel_back1_right", "wheel_back2_left", "wheel_back2_right")
                   .SetFuelTank(fuelTank)
                   .AddDustSource(new DynamicEntityDustParticlesSpec("Assets/Base/Vehicles/Dust/VehicleDustParticleSystem.prefab", 1.8f, new RelTile3f(0, 0, 0), 50f, 0.3.Tiles(), 0f))
                   .AddExhaustSources(exhaustParticlesSpec)
                   .SetEngineSound("Assets/Base/Vehicles/ModularTruck/Audio/Engine.prefab")
                   .AddAttachment(new TankAttachmentProto(new Mafi.Core.Prototypes.Proto.ID(id.ToString() + "_Tank"), (ProductProto p) => p is FluidProductProto, new TankAttachmentProto.Gfx("Assets/Base/Vehicles/ModularTruck/T2-tank.prefab", "icons", "T2-tank", ColorRgba.Gray, ColorRgba.DarkGray,
                                                                                                                                                                                                                                                null,
                                                                                                                                                                                                                                                null), false))
                   .AddAttachment(new FlatBedAttachmentProto(new Mafi.Core.Prototypes.Proto.ID(id.ToString() + "_FlatBed"), (ProductProto p) => p is CountableProductProto, new FlatBedAttachmentProto.Gfx(FlatBedAttachmentProto.Gfx.ProductOffsetsTruckT2(),
                                                                                                                                                                                                                "Assets/Base/Vehicles/ModularTruck/Truck_Flat.prefab", "", null,
                                                                                                                                                                                                                null), true))
                   .AddAttachment(new DumpAttachmentProto(
                                                          new Mafi.Core.Prototypes.Proto.ID(id.ToString() + "_Dump"),
                                                          new DumpAttachmentProto.Gfx("Assets/Base/Vehicles/ModularTruck/Truck_Dump.prefab",
                                                                                      "Object010/PileSmooth", "Object010/PileRough", LoosePileTextureParams.Default,
                                                                                      new Vector3f(2.6.ToFix32(), 0.2.ToFix32(), 0),
                                                                                      new Vector3f(2.6.ToFix32(), 1.9.ToFix32(), 0))))
                   .BuildAndAdd();
        }
    }
}
