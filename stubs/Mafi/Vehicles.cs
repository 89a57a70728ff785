// Plain stand-in for Captain of Industry's Mafi API, written from the mod's calls (not the game's code).
// 简易替身：车辆、燃料罐与车库。只保存会被读回的数值（燃料、容量、车库里的车辆），图形、声音和驾驶数据不保存。
using System;
using System.Collections.Generic;
using Mafi.Core.Entities.Dynamic;
using Mafi.Core.Entities.Static;
using Mafi.Core.Mods;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;
using Mafi.Core.Vehicles;
using Mafi.Core.Vehicles.Trucks;
using Mafi.Localization;

namespace Mafi.Core.Entities.Dynamic
{
    public class DynamicEntityProto : Proto
    {
        public new readonly record struct ID(string Value)
        {
            public override string ToString() => Value;

            public static implicit operator Proto.ID(ID id) => new Proto.ID(id.Value);
        }

        public DynamicEntityProto(Proto.ID id, Str strings) : base(id, strings) { }
    }

    public sealed class DynamicEntityDustParticlesSpec
    {
        public DynamicEntityDustParticlesSpec(params object[] graphicsParams) { }
    }

    public sealed class VehicleExhaustParticlesSpec
    {
        public VehicleExhaustParticlesSpec(params object[] graphicsParams) { }
    }
}

namespace Mafi.Core.PathFinding
{
    public enum SteepnessPathability { Flat, Steep, VerySteep }

    public enum HeightClearancePathability { _20 = 20 }

    public sealed class VehiclePathFindingParams
    {
        public VehiclePathFindingParams(params object[] pathFindingParams) { }
    }
}

namespace Mafi.Core.Roads
{
    public enum RoadLaneType { Full }
}

namespace Mafi.Core.Vehicles
{
    public sealed class VehicleGroupProto : Proto
    {
        public VehicleGroupProto(ID id, Str strings) : base(id, strings) { }
    }

    public sealed class DrivingData
    {
        public DrivingData(params object[] drivingParams) { }
    }

    /// 燃料罐：燃料产品、容量与续航
    public sealed class FuelTankProto
    {
        public ProductProto Product { get; }

        public Quantity Capacity { get; }

        public Duration Duration { get; }

        public Option<ProductProto> WasteProduct { get; }

        public FuelTankProto(ProductProto product, Quantity capacity, Duration duration, Option<ProductProto> wasteProduct)
        {
            Product = product;
            Capacity = capacity;
            Duration = duration;
            WasteProduct = wasteProduct;
        }
    }

    public sealed class FuelTankProtoBuilder
    {
        private readonly ProtoRegistrator m_registrator;

        public FuelTankProtoBuilder(ProtoRegistrator registrator) => m_registrator = registrator;

        public State Start(DynamicEntityProto.ID vehicleId) => new State(m_registrator.PrototypesDb);

        public sealed class State
        {
            private readonly ProtosDb m_protosDb;
            private ProductProto m_product;
            private Quantity m_capacity;
            private Duration m_duration;
            private Option<ProductProto> m_wasteProduct;

            internal State(ProtosDb protosDb) => m_protosDb = protosDb;

            public State SetProduct(ProductProto.ID productId, Quantity capacity, Duration duration)
            {
                m_product = m_protosDb.GetOrThrow<ProductProto>(productId);
                m_capacity = capacity;
                m_duration = duration;
                return this;
            }

            public State SetReserve(Duration reserve) => this;

            public State SetWasteProduct(ProductProto.ID productId, Percent ratio)
            {
                m_wasteProduct = m_protosDb.GetOrThrow<ProductProto>(productId);
                return this;
            }

            public FuelTankProto BuildTank() =>
                new FuelTankProto(m_product ?? throw new InvalidOperationException("燃料罐没有燃料产品"), m_capacity, m_duration, m_wasteProduct);
        }
    }
}

namespace Mafi.Core.Vehicles.Trucks
{
    public sealed class TruckProto : DynamicEntityProto
    {
        public Quantity Capacity { get; }

        public FuelTankProto FuelTank { get; }

        public VehicleGroupProto VehicleGroup { get; }

        /// 只能装一类产品的卡车才有产品类型
        public Option<ProductType> ProductType { get; }

        public IReadOnlyList<TruckAttachmentProto> Attachments { get; }

        public TruckProto(Proto.ID id, Str strings, Quantity capacity, FuelTankProto fuelTank, VehicleGroupProto vehicleGroup,
            Option<ProductType> productType, IReadOnlyList<TruckAttachmentProto> attachments) : base(id, strings)
        {
            Capacity = capacity;
            FuelTank = fuelTank;
            VehicleGroup = vehicleGroup;
            ProductType = productType;
            Attachments = attachments;
        }
    }

    public abstract class TruckAttachmentProto { }

    public sealed class TankAttachmentProto : TruckAttachmentProto
    {
        public TankAttachmentProto(params object[] attachmentParams) { }

        public sealed class Gfx
        {
            public Gfx(params object[] graphicsParams) { }
        }
    }

    public sealed class FlatBedAttachmentProto : TruckAttachmentProto
    {
        public FlatBedAttachmentProto(params object[] attachmentParams) { }

        public sealed class Gfx
        {
            public Gfx(params object[] graphicsParams) { }

            public static object ProductOffsetsTruckT2() => null;
        }
    }

    public sealed class DumpAttachmentProto : TruckAttachmentProto
    {
        public DumpAttachmentProto(params object[] attachmentParams) { }

        public sealed class Gfx
        {
            public Gfx(params object[] graphicsParams) { }
        }
    }

    public sealed class TruckProtoBuilder
    {
        private readonly ProtoRegistrator m_registrator;

        public TruckProtoBuilder(ProtoRegistrator registrator) => m_registrator = registrator;

        public State Start(string name, DynamicEntityProto.ID id) => new State(m_registrator, name, id);

        public sealed class State
        {
            private readonly ProtoRegistrator m_registrator;
            private readonly string m_name;
            private readonly DynamicEntityProto.ID m_id;
            private readonly List<TruckAttachmentProto> m_attachments = new List<TruckAttachmentProto>();
            private LocStr m_description;
            private VehicleGroupProto m_vehicleGroup;
            private int m_capacity;
            private Func<FuelTankProtoBuilder, FuelTankProto> m_fuelTank;

            internal State(ProtoRegistrator registrator, string name, DynamicEntityProto.ID id)
            {
                m_registrator = registrator;
                m_name = name;
                m_id = id;
            }

            public State SetVehicleGroup(VehicleGroupProto vehicleGroup)
            {
                m_vehicleGroup = vehicleGroup;
                return this;
            }

            public State Description(LocStr description)
            {
                m_description = description;
                return this;
            }

            public State SetCapacity(int capacity)
            {
                m_capacity = capacity;
                return this;
            }

            public State SetFuelTank(Func<FuelTankProtoBuilder, FuelTankProto> fuelTank)
            {
                m_fuelTank = fuelTank;
                return this;
            }

            public State AddAttachment(TruckAttachmentProto attachment)
            {
                m_attachments.Add(attachment);
                return this;
            }

            // 以下为图形、声音、驾驶等数据，简易替身不保存
            public State SetCosts(EntityCostsTpl costs) => this;

            public State SetDurationToBuild(Duration duration) => this;

            public State SetTransferDurationScale(Fix32 scale) => this;

            public State SetDumpingDistance(RelTile1i min, RelTile1i max) => this;

            public State SetSizeInMeters(double length, double width, double height) => this;

            public State SetWheelDiameter(RelTile1f diameter) => this;

            public State SetPrefabPath(string path) => this;

            public State SetCustomIconPath(string path) => this;

            public State SetDrivingData(DrivingData drivingData) => this;

            public State SetPathFindingParams(PathFinding.VehiclePathFindingParams pathFindingParams) => this;

            public State SetDisruptionByDistance(int near, int far) => this;

            public State SetTerrainContactPointsOffsets(RelTile2f front, RelTile2f back) => this;

            public State SetDumpedThicknessByDistanceMeters(params float[] thickness) => this;

            public State SetSteeringWheelsSubmodelPaths(params string[] paths) => this;

            public State SetStaticWheelsSubmodelPaths(params string[] paths) => this;

            public State AddDustSource(DynamicEntityDustParticlesSpec spec) => this;

            public State AddExhaustSources(Option<VehicleExhaustParticlesSpec> spec) => this;

            public State SetEngineSound(string path) => this;

            public TruckProto BuildAndAdd() => m_registrator.PrototypesDb.Add(new TruckProto(m_id,
                new Proto.Str(new LocStr(m_id + "__name", m_name), m_description), new Quantity(m_capacity),
                m_fuelTank(m_registrator.FuelTankProtoBuilder), m_vehicleGroup, Option<ProductType>.None, m_attachments.ToArray()));
        }
    }
}

namespace Mafi.Core.Vehicles.Excavators
{
    public sealed class RotatingCabinDriverProto
    {
        public RotatingCabinDriverProto(params object[] driverParams) { }
    }

    /// 挖掘机：保存容量、燃料罐和能装车的卡车规则
    public sealed class ExcavatorProto : DynamicEntityProto
    {
        public Quantity Capacity { get; }

        public FuelTankProto FuelTank { get; }

        public Func<TruckProto, bool> CanExcavateInto { get; }

        public ExcavatorProto(Proto.ID id, Str strings, RelTile3f collisionArea, EntityCosts costs, DrivingData drivingData,
            RotatingCabinDriverProto driver, Quantity capacity, RelTile1i bucketRadius, RelTile1i stackExclusionRadius,
            object obstacleThicknessInDirection, object mineTimings, object dumpTimings, FuelTankProto fuelTank,
            PathFinding.VehiclePathFindingParams pathFindingParams, object ditchesAndHolesThicknessInDirection, Duration mapMemoryTime,
            Func<TruckProto, bool> canExcavateInto, Gfx graphics, params object[] otherParams) : base(id, strings)
        {
            Capacity = capacity;
            FuelTank = fuelTank;
            CanExcavateInto = canExcavateInto;
        }

        public sealed class MineTimings
        {
            public MineTimings(Func<long, ThicknessTilesF, bool> isApplicable, params object[] timings) { }
        }

        public sealed class DumpTimings
        {
            public DumpTimings(Func<long, ThicknessTilesF, bool> isApplicable, params object[] timings) { }
        }

        public sealed class Gfx
        {
            public Gfx(params object[] graphicsParams) { }
        }
    }
}

namespace Mafi.Core.Buildings.VehicleDepots
{
    /// 车库：保存可在此建造的车辆
    public sealed class VehicleDepotProto : StaticEntityProto
    {
        private readonly List<DynamicEntityProto> m_buildableEntities = new List<DynamicEntityProto>();

        public IReadOnlyList<DynamicEntityProto> BuildableEntities => m_buildableEntities;

        /// <summary>
        /// This stub passes a null layout, whereas the game's depot is a placed building with a
        /// layout of its own.
        /// </summary>
        public VehicleDepotProto(ID id, Str strings) : base(id, strings, null) { }

        public void AddBuildableEntity(DynamicEntityProto entity) => m_buildableEntities.Add(entity);
    }
}
