/*
 * Builds and adds one locomotive prototype whose fuel tank takes the Pows.PowsDUI product. The
 * code first looks up that product, then builds a fuel tank proto keyed by the locomotive ID and
 * the product, and passes the tank into the LocomotiveProto. The locomotive reuses the base T1
 * diesel locomotive's costs and sound assets and the T1 car length, while using its own model,
 * icon and colors.
 */
using Mafi;
using Mafi.Base.Prototypes.Trains;
using Mafi.Core.Entities;
using Mafi.Core.Entities.Dynamic;
using Mafi.Core.Mods;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;
using Mafi.Core.Trains;


namespace ComprehensiveFactoryMod
{
    /// <summary>
    /// 模块类
    /// </summary>
    public class ElectricLocomotiveMod : IModData
    {
        /// <summary>
        /// Works against the registrator's prototype database, so the Pows.PowsDUI product must
        /// already have been added by earlier registration, or the lookup below fails.
        /// </summary>
        public void RegisterData(ProtoRegistrator registrator)
        {
            // 获取原型数据库
            var protosDb = registrator.PrototypesDb;

            var pows = protosDb.GetOrThrow<ProductProto>(Pows.PowsDUI);
            // The same ID value names the locomotive, derives the fuel tank's ID and forms the
            // display strings, so changing it changes all three together.
            var locomotiveId = new DynamicEntityProto.ID("ElectricLocoT1");
            // GetFuelTankId combines the locomotive ID with Pows.PowsDUI, which ties the tank ID
            // to this pairing; the finished tank is passed to the LocomotiveProto constructor as
            // its fuel container. The description text below states 120 KM/h to match the
            // 120.Kmh() argument, so changing one means editing the other by hand.
            var tank = new LocomotiveFuelTankProto(
                Mafi.Base.Ids.Trains.GetFuelTankId(locomotiveId, Pows.PowsDUI),
                    pows,
                    Option<ProductProto>.None,
                    Percent.Zero,
                    100.Quantity(),
                    30.Minutes(),
                    5.Minutes(),
                    Quantity.One,
                    0.1.Upoints(),
                    4.Upoints(),
                    Option<ProductProto>.None,
                    Quantity.Zero
            );

            // 注册基于柴油机的快速电动火车
            protosDb.Add(new LocomotiveProto(
                locomotiveId,         // ID
                Proto.CreateStr(locomotiveId, "高速电动火车", "星桥工坊设计制作时速 120 KM/h."),  // 名称和描述
                Mafi.Base.Costs.Trains.LocomotiveT1Diesel.MapToEntityCosts(registrator),
                tank,          // 燃料容器
                TrainCarBaseProto.T1_CAR_LENGTH,                 // 地图占用的长度
                2.5.Meters(),
                1.8.Meters(),
                120.Kmh(),
                80.ToFix32(),
                15.ToFix32(),
                100.ToFix32(),
                5.ToFix32Unchecked(),
                8.ToFix32(),
                2.ToFix32(),
                8.ToFix32(),
                6.ToFix32(),
                28800.KwMech(),
                2280.ToFix32(),
                4.Seconds(),
                100.Percent(),
                new LocomotiveProto.Gfx(
                    "Assets/EVVANOR_dx/ttt/ttt.prefab",
                    TrainCarBaseProto.T1_CAR_WIDTH_METERS,
                    TrainCarBaseProto.T1_CAR_HEIGHT_METERS,
                    0.46f,
                    new TrainColor(
                        0x7F4B45,
                        0x9E8B4C
                    ),
                    10f,
                    "Assets/LorvoVo/Icons/ElectricLocomotiveHc.png",
                    "FrontBogie", "RearBogie",
                    "FrontCoupler", "RearCoupler",
                    "", "",
                    0f, 0f,
                    "wheel",
                    new VehicleExhaustParticlesSpec(new[] { "Exhaust" }, 10f, 10f, 80f, 4f, 7f),
                    false, false, 0.25f, 1f, default,
                    "sign",
                    LocomotivesData.CreateLocoSounds(
                        (SoundFalloff)25,
                        "Assets/Base/Trains/Audio/LocoT1Diesel/LocoT1Diesel-EngineIdle.ogg",
                        "Assets/Base/Trains/Audio/LocoT1Diesel/LocoT1Diesel-EngineHigh.ogg",
                        "Assets/Base/Trains/Audio/LocoT1Diesel/LocoT1Diesel-Horn.ogg",
                        "Assets/Base/Trains/Audio/Shared-WheelRollingNoise01.ogg",
                        "Assets/Base/Trains/Audio/Shared-BrakingSqueal01.ogg",
                        "Assets/Base/Trains/Audio/Shared-AirBrakePuff01.ogg",
                        null
                    )
                ),
                1,
                false,
                false,
                0,
                default,
                default
            ));
        }
    }

}
