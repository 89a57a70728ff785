/*
 * Registers a train fuel station prototype built on a short straight track segment, with a layout
 * five tiles wide and eight deep, steam fuel station costs and Pows.PowsDUI as the fuel it
 * supplies. RegisterData passes a fixed station ID to RegisterFuelStations, which also accepts
 * other IDs and an electrified flag. That method first builds the track trajectory and, if this
 * fails, logs an error and stops. Otherwise it parses the layout, creates the proto and adds it
 * with its fuel to the database.
 */
using Mafi.Base.Prototypes.Trains;
using Mafi.Core.Entities.Animations;
using Mafi.Core.Entities.Static;
using Mafi.Core.Entities.Static.Layout;
using Mafi.Core.Mods;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;
using Mafi.Core.Trains;
using Mafi.Curves;
using Mafi.Localization;
using static Mafi.Base.Prototypes.Trains.TrainTracksData;
using Mafi.Collections.ImmutableCollections;
using Mafi.Core.Entities;
using ComprehensiveFactoryMod;
using Mafi.Base;
using Mafi.Core;

namespace Mafi.Base.Prototypes.Trains
{
    public class TrainStationsData1 : IModData
    {
        private static readonly StaticEntityProto.ID CUSTOM_COAL_WATER_STATION = new StaticEntityProto.ID("CoalWater_FuelStation_V1");
        /// 注册列车燃料站原型
        /// @param registrator 原型注册器
        public void RegisterData(ProtoRegistrator registrator)
        {
        RegisterFuelStations(registrator, CUSTOM_COAL_WATER_STATION);
        }

        /// 注册列车燃料站原型（电能或蒸汽）
        /// @param registrator 原型注册器
        public static void RegisterFuelStations(ProtoRegistrator registrator, StaticEntityProto.ID stationId, bool electrified = false)
        {
            ProtosDb prototypesDb = registrator.PrototypesDb;
            int trackId = 0;
            CubicBezierCurve2f trackBezier = new CubicBezierCurve2f(ImmutableArray.Create(new Vector2f(0, 0), new Vector2f(2, 0), new Vector2f(3, 0), new Vector2f(5, 0)));
            bool reversed = false;
            Option<IEntityLayoutParser> layoutParser = registrator.LayoutParser.SomeOption();
            RelTile2f trackOffset = new RelTile2f(0, -2);
            if (!TrainTrackTrajectoryData.TryCreateFromCurve(trackId, trackBezier, reversed, layoutParser, out var trackData, out var _, out var error, default(ThicknessTilesF), default(ThicknessTilesF), default(TrainTrackGradeFactor), default(TrainTrackGradeFactor), null, null, trackOffset))
            {
                Log.Error("创建铁路段失败: " + error);
                // On failure nothing is added to the database; the error is only logged.
                return;
            }

            ImmutableArray<ToolbarEntryData> categoryToArray = registrator.GetCategoryToArray(Ids.ToolbarCategories.Trains_Structures);
            EntityCosts costs = Costs.Buildings.TrainStationFuelSteam.MapToEntityCosts(registrator);
            // The display name and description are the same whatever stationId is passed in.
            Proto.Str str = Proto.CreateStr(stationId, "电能燃料模块", "使用电能作为燃料对列车进行补给的设施.");
            EntityLayout entityLayout = registrator.LayoutParser.ParseLayoutOrThrow(
                "   vA#         ", 
                "[5][5][5][5][5]",
                "[5][5][5][5][5]",
                "[5][5][5][5][5]",
                "[5][5][5][5][5]",
                "[5][5][5][5][5]",
                "[4][4][4][4][4]",
                "[4][4][4][4][4]");
            
            var fuelStationProto = new TrainStationFuelProto(stationId, str, entityLayout, costs, trackData, 3.Ticks(), 10.Kw(), ImmutableArray.Create<AnimationParams>(new LoopAnimationParams(Percent.Hundred, false)), new TrainStationFuelProto.Gfx(TRACK_RAIL_ONLY_PREFABS, "sign", 0.5f, categoryToArray, default(TrainTrackTiesGfx), "Assets/Base/Trains/Stations/StationUnitT1.prefab", "Assets/BetterLife/AssemblyIcons/BL2000T2.png", false, true, stationId.ToString(), ImmutableArray.Create("sign")), null, null, null, false, electrified, false);
            // AddFuel supplies 75 of Pows.PowsDUI. ValueOrThrow throws if that quantity cannot be
            // resolved against prototypesDb, and the station proto has already been added by then.
            prototypesDb.Add(fuelStationProto)
                             .AddFuel(75.Of(Pows.PowsDUI, prototypesDb).ValueOrThrow(), null, null);

        }

        public static readonly LocStr1 ELECTRIC_SUFFIX = Loc.Str1("ElectrifiedStationSuffix", "{0} (electrified)" , "");
    }
}
