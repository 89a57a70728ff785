// Plain stand-in for Captain of Industry's Mafi API, written from the mod's calls (not the game's code).
// 简易替身：机车、列车燃料站与铁轨曲线。只保存会被读回的数值（燃料、容量、速度），图形和声音不保存。
using System.Collections.Generic;
using Mafi.Collections.ImmutableCollections;
using Mafi.Core.Entities.Dynamic;
using Mafi.Core.Entities.Static;
using Mafi.Core.Entities.Static.Layout;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;
using Mafi.Curves;

namespace Mafi.Curves
{
    public sealed class CubicBezierCurve2f
    {
        public ImmutableArray<Vector2f> ControlPoints { get; }

        public CubicBezierCurve2f(ImmutableArray<Vector2f> controlPoints) => ControlPoints = controlPoints;
    }
}

namespace Mafi.Core.Trains
{
    public enum SoundFalloff { Linear = 0 }

    public readonly record struct TrainColor(int Primary, int Secondary);

    public readonly struct TrainTrackGradeFactor { }

    public readonly struct TrainTrackTiesGfx { }

    public static class TrainCarBaseProto
    {
        public static readonly RelTile1i T1_CAR_LENGTH = new RelTile1i(6);
        public const float T1_CAR_WIDTH_METERS = 3.2f;
        public const float T1_CAR_HEIGHT_METERS = 4.5f;
    }

    /// 机车燃料罐：燃料产品与容量
    public sealed class LocomotiveFuelTankProto
    {
        public ProductProto Product { get; }

        public Quantity Capacity { get; }

        public LocomotiveFuelTankProto(Proto.ID id, ProductProto product, Option<ProductProto> wasteProduct, Percent wasteRatio,
            Quantity capacity, params object[] otherParams)
        {
            Product = product;
            Capacity = capacity;
        }
    }

    public sealed class LocomotiveProto : DynamicEntityProto
    {
        public LocomotiveFuelTankProto FuelTank { get; }

        public Fix32 MaxSpeedKmh { get; }

        public LocomotiveProto(Proto.ID id, Str strings, EntityCosts costs, LocomotiveFuelTankProto fuelTank, RelTile1i length,
            RelTile1f width, RelTile1f height, Fix32 maxSpeedKmh, params object[] otherParams) : base(id, strings)
        {
            FuelTank = fuelTank;
            MaxSpeedKmh = maxSpeedKmh;
        }

        public sealed class Gfx
        {
            public Gfx(params object[] graphicsParams) { }
        }
    }

    /// 铁轨轨迹：由三次贝塞尔曲线的控制点生成
    public sealed class TrainTrackTrajectoryData
    {
        /// <summary>
        /// This stub only checks that the curve has 3n+1 control points, with at least 4 (7 passes
        /// because 6 % 3 is 0; 5 fails because 4 % 3 is 1). It then returns an empty trajectory and
        /// null connections and ignores every other argument, whereas the game builds the track
        /// trajectory from the curve.
        /// </summary>
        public static bool TryCreateFromCurve(int trackId, CubicBezierCurve2f curve, bool reversed, Option<IEntityLayoutParser> layoutParser,
            out TrainTrackTrajectoryData data, out object connections, out string error, ThicknessTilesF startHeight = default,
            ThicknessTilesF endHeight = default, TrainTrackGradeFactor startGrade = default, TrainTrackGradeFactor endGrade = default,
            object startConnection = null, object endConnection = null, RelTile2f offset = default)
        {
            connections = null;
            int count = curve.ControlPoints.Length;
            if (count < 4 || (count - 1) % 3 != 0)
            {
                data = null;
                error = $"三次贝塞尔曲线需要 3n+1 个控制点，实际为 {count}";
                return false;
            }
            data = new TrainTrackTrajectoryData();
            error = null;
            return true;
        }
    }

    /// 列车燃料站：AddFuel 保存可补给的燃料
    public sealed class TrainStationFuelProto : StaticEntityProto
    {
        private readonly List<ProductQuantity> m_fuels = new List<ProductQuantity>();

        public IReadOnlyList<ProductQuantity> Fuels => m_fuels;

        public TrainStationFuelProto(ID id, Str strings, EntityLayout layout, EntityCosts costs, TrainTrackTrajectoryData trackData,
            params object[] otherParams) : base(id, strings, layout) { }

        public TrainStationFuelProto AddFuel(ProductQuantity fuel, object fuelGfx, object wasteProduct)
        {
            m_fuels.Add(fuel);
            return this;
        }

        public sealed class Gfx
        {
            public Gfx(params object[] graphicsParams) { }
        }
    }
}

namespace Mafi.Base.Prototypes.Trains
{
    public static class TrainTracksData
    {
        public static readonly ImmutableArray<string> TRACK_RAIL_ONLY_PREFABS = ImmutableArray.Create("Assets/Base/Trains/Tracks/Rail.prefab");
    }

    public static class LocomotivesData
    {
        public static ImmutableArray<string> CreateLocoSounds(Core.Trains.SoundFalloff falloff, params string[] soundPaths) =>
            ImmutableArray.Create(soundPaths);
    }
}
