/*
 * Builds a battery-fuelled large excavator prototype and makes it buildable at the vehicle depots.
 * CreateT4BatteryExcavator copies its costs from ExcavatorT3H and reuses the T3 hydrogen excavator
 * model. It gives the excavator a fuel tank of 100 units of Pows.PowsDUI per 30 minutes, with a
 * 5-minute reserve, then adds the finished proto to PrototypesDb. RegisterData takes that stored
 * proto, fetches the tier 1, 2 and 3 depots, and adds the same proto to each of them.
 */
using System;
using Mafi;
using Mafi.Collections.ImmutableCollections;
using Mafi.Core.Buildings.VehicleDepots;
using Mafi.Core.Entities.Dynamic;
using Mafi.Core.Mods;
using Mafi.Core.PathFinding;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;
using Mafi.Core.Roads;
using Mafi.Core.Vehicles;
using Mafi.Core.Vehicles.Excavators;
using Mafi.Core.Vehicles.Trucks;


namespace ComprehensiveFactoryMod
{
    /// <summary>
    /// As an IModData it is run by registrator.RegisterData&lt;ExcavatorT4Battery&gt;() in the
    /// mod's RegisterPrototypes.
    /// </summary>
    class ExcavatorT4Battery : IModData
    {
        public void RegisterData(ProtoRegistrator registrator)
        {
            // 使用ProtoRegistrator来注册新的挖掘机
            var newExcavator = CreateT4BatteryExcavator(registrator);
            
            // 将新挖掘机添加到相应的车库中
            var depot = registrator.PrototypesDb.GetOrThrow<VehicleDepotProto>(Mafi.Base.Ids.Buildings.VehiclesDepot);
            // All three depots are fetched before any is changed. A missing depot id therefore
            // throws before AddBuildableEntity runs, but only after the excavator has already been
            // added to PrototypesDb.
            var depotT2 = registrator.PrototypesDb.GetOrThrow<VehicleDepotProto>(Mafi.Base.Ids.Buildings.VehiclesDepotT2);
            var depotT3 = registrator.PrototypesDb.GetOrThrow<VehicleDepotProto>(Mafi.Base.Ids.Buildings.VehiclesDepotT3);
            
            // 添加新挖掘机到车库
            depot.AddBuildableEntity(newExcavator);
            // The one proto instance is shared by all three depot tiers, so a change to it shows
            // at every tier.
            depotT2.AddBuildableEntity(newExcavator);
            depotT3.AddBuildableEntity(newExcavator);
            
            // This line is logged only if every depot lookup and addition succeeded.
            Log.Info("T4电池挖掘机注册成功");
        }
        
        private ExcavatorProto CreateT4BatteryExcavator(ProtoRegistrator registrator)
        {
            // The same id also starts the fuel tank builder below, so tank and vehicle are keyed
            // alike. The id must not collide with another dynamic entity proto.
            var id = new DynamicEntityProto.ID("ExcavatorT4Battery");
            var str = Proto.CreateStr(id, "大型挖掘机T4（电池）", 
                "使用电池作为燃料的大型挖掘机，具有更大的容量和更高的效率。");
            
            // The footprint is given in meters, 14 by 8.5 by 8.5, and converted to tile units by
            // FromDimensionsInMeters.
            RelTile3f collisionArea = RelTile3f.FromDimensionsInMeters(14.0, 8.5, 8.5);
            // The costs come from the base ExcavatorT3H cost set mapped through the registrator,
            // so they follow that tier's price.
            EntityCosts costs = Mafi.Base.Costs.Vehicles.ExcavatorT3H.MapToEntityCosts(registrator);
            // DrivingData takes its arguments by position. The last four are left as zero values.
            DrivingData drivingData = new DrivingData(0.2.Tiles(), 0.15.Tiles(), 40.Percent(), 0.015.Tiles(), 0.03.Tiles(), 3.5.Degrees(), 0.3.Degrees(), 3.5f.ToFix32(), RelTile1f.Zero, RelTile1f.Zero, Fix32.Zero, RelTile1f.Zero);
            RotatingCabinDriverProto driverGraphics = new RotatingCabinDriverProto(5.Degrees(), 0.6.Degrees(), 1.2.Degrees(), 3.5f.ToFix32());
            RelTile1i bucketRadius = 5.Tiles();
            RelTile1i stackExclusionRadius = 10.Tiles();
            // There are five per-direction obstacle thicknesses, falling in steps of 0.5 from 2.5
            // to 0.5 tiles thick.
            ImmutableArray<ThicknessTilesF> obstacleThicknessInDirection = ImmutableArray.Create(2.5.TilesThick(), 2.0.TilesThick(), 1.5.TilesThick(), 1.0.TilesThick(), 0.5.TilesThick());
            // The predicate returns true for every distance and height delta, so this single entry
            // is used for all mining: PrepareMine for 35 keyframes, then Mine for 90.
            ImmutableArray<ExcavatorProto.MineTimings> mineTimings = ImmutableArray.Create(new ExcavatorProto.MineTimings((distanceSqr, deltaHeight) => true, "PrepareMine", Duration.FromKeyframes(35), "Mine", Duration.FromKeyframes(90), 6, Duration.FromKeyframes(10)));
            // The dump entry also matches every distance and height, with PrepareDump at 55
            // keyframes and Dump at 125.
            ImmutableArray<ExcavatorProto.DumpTimings> dumpTimings = ImmutableArray.Create(new ExcavatorProto.DumpTimings((distanceSqr, deltaHeight) => true, "PrepareDump", Duration.FromKeyframes(55), "Dump", Duration.FromKeyframes(125), Duration.FromKeyframes(12)));
            
            // 创建燃料箱
            var fuelTank = registrator.FuelTankProtoBuilder
                .Start(id)
                .SetProduct(Pows.PowsDUI, 100.Quantity(), 30.Minutes())
                .SetReserve(5.Minutes())
                .BuildTank();
                
            VehiclePathFindingParams pathFindingParams = new VehiclePathFindingParams(
                6.Tiles(),
                (SteepnessPathability)8,
                (HeightClearancePathability)896,
                15.Percent(),
                (RoadLaneType)2,
                ThicknessTilesF.Zero
            );
            // Of the three ditch and hole thicknesses, only the last is non-zero, at 0.3125 tiles
            // thick.
            ImmutableArray<ThicknessTilesF> ditchesAndHolesThicknessInDirection = ImmutableArray.Create(
                0.0.TilesThick(),
                0.0.TilesThick(),
                0.3125.TilesThick()
            );
            // 360 seconds equals six minutes of map memory.
            Duration mapMemoryTime = 360.Seconds();
            
            // A truck qualifies when it has no fixed product type, or when that type is the loose
            // product type. A truck without ProductType gives true, a loose truck gives true, and
            // a truck of any other type gives false.
            Func<TruckProto, bool> canExcavateCallback = (TruckProto truckProto) =>
                !truckProto.ProductType.HasValue || truckProto.ProductType.Value == LooseProductProto.ProductType;
            
            // 使用 T3 氢能挖掘机的贴图
            ExcavatorProto.Gfx gfx = new ExcavatorProto.Gfx(
                "Assets/Base/Vehicles/ExcavatorT3Hydrogen.prefab",
                new RelTile2f(1.75f.ToFix32(), 2.ToFix32()),
                new RelTile2f(1.75f.ToFix32(), 2.ToFix32()),
                ImmutableArray<DynamicEntityDustParticlesSpec>.Empty,
                Option<VehicleExhaustParticlesSpec>.None,
                "Assets/Base/Vehicles/ExcavatorT3/Audio/Engine.prefab",
                "Assets/Base/Vehicles/ExcavatorT3/Audio/Treads.prefab",
                "rotate_base",
                "left_track",
                "right_track",
                3.04.Meters(),
                7.0.Meters(),
                "Idle",
                "rotate_base/base/_bone-base/Dummy002/_bone-ramenoA/_bone-ramenoB/_ramenoB",
                "_radlice",
                ImmutableArray.Create(
                    "Assets/Base/Vehicles/ExcavatorT1/Audio/Dig1.prefab",
                    "Assets/Base/Vehicles/ExcavatorT1/Audio/Dig2.prefab"
                ),
                ImmutableArray.Create(
                    "Assets/Base/Vehicles/ExcavatorT1/Audio/Dump1.prefab",
                    "Assets/Base/Vehicles/ExcavatorT1/Audio/Dump2.prefab",
                    "Assets/Base/Vehicles/ExcavatorT1/Audio/Dump3.prefab"
                ),
                Option<string>.Some("Assets/LorvoVo/Icons/ExcavatorT4BatteryIcon.png"),
                default(AngleDegrees1f)
            );
            
            // Every argument is positional. Inserting or reordering one shifts each later value
            // into a different constructor parameter.
            ExcavatorProto proto = new ExcavatorProto(
                id,
                str,
                collisionArea,
                costs,
                drivingData,
                driverGraphics,
                800.Quantity(),
                bucketRadius,
                stackExclusionRadius,
                obstacleThicknessInDirection,
                mineTimings,
                dumpTimings,
                fuelTank,
                pathFindingParams,
                ditchesAndHolesThicknessInDirection,
                mapMemoryTime,
                canExcavateCallback,
                gfx,
                default,
                1,
                default);
            
            // The proto returned from Add is the object that RegisterData then hands to each
            // depot.
            return registrator.PrototypesDb.Add(proto);
        }
    }
}
