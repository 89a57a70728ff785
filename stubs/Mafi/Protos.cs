// Plain stand-in for Captain of Industry's Mafi API, written from the mod's calls (not the game's code).
// 简易替身：原型、原型数据库、产品、模组接口与原型注册器。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Mafi.Base;
using Mafi.Collections.ImmutableCollections;
using Mafi.Core.Buildings.FuelStations;
using Mafi.Core.Buildings.RainwaterHarvesters;
using Mafi.Core.Entities.Static.Layout;
using Mafi.Core.Factory.Machines;
using Mafi.Core.Factory.Recipes;
using Mafi.Core.Mods;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;
using Mafi.Core.Research;
using Mafi.Core.Vehicles;
using Mafi.Core.Vehicles.Trucks;
using Mafi.Localization;

namespace Mafi.Core.Prototypes
{
    public class Proto
    {
        public readonly record struct ID(string Value)
        {
            public override string ToString() => Value;
        }

        public readonly struct Str
        {
            public readonly LocStr Name;
            public readonly LocStr DescShort;

            public Str(LocStr name, LocStr descShort)
            {
                Name = name;
                DescShort = descShort;
            }
        }

        private readonly List<IProtoParam> m_params = new List<IProtoParam>();

        public ID Id { get; }

        public Str Strings { get; }

        public IReadOnlyList<IProtoParam> Params => m_params;

        public Proto(ID id, Str strings)
        {
            Id = id;
            Strings = strings;
        }

        public static Str CreateStr(ID id, string name, string description = "", string comment = "") =>
            new Str(new LocStr(id + "__name", name), new LocStr(id + "__desc", description));

        public Proto AddParam(IProtoParam param)
        {
            m_params.Add(param);
            return this;
        }
    }

    public interface IProtoParam { }

    /// 禁用快速建造（自动挖坑）
    public sealed class DisableQuickBuildParam : IProtoParam
    {
        public static readonly DisableQuickBuildParam Instance = new DisableQuickBuildParam();
    }

    /// 按 ID 保存原型
    public sealed class ProtosDb
    {
        private readonly Dictionary<Proto.ID, Proto> m_protos = new Dictionary<Proto.ID, Proto>();
        private readonly List<Proto> m_inOrder = new List<Proto>();

        public T Add<T>(T proto) where T : Proto
        {
            if (m_protos.ContainsKey(proto.Id))
            {
                throw new InvalidOperationException($"原型 '{proto.Id}' 已经存在");
            }
            m_protos.Add(proto.Id, proto);
            m_inOrder.Add(proto);
            return proto;
        }

        public T GetOrThrow<T>(Proto.ID id) where T : Proto =>
            TryGetProto(id, out T proto) ? proto : throw new KeyNotFoundException($"找不到 {typeof(T).Name} 原型 '{id}'");

        public bool TryGetProto<T>(Proto.ID id, out T proto) where T : Proto
        {
            proto = m_protos.TryGetValue(id, out Proto found) ? found as T : null;
            return proto != null;
        }

        /// 按添加顺序列出某类原型
        public IEnumerable<T> All<T>() where T : Proto => m_inOrder.OfType<T>();
    }

    /// 建造成本模板（简易：不保存数值）
    public sealed class EntityCostsTpl
    {
        public EntityCosts MapToEntityCosts(ProtoRegistrator registrator) => new EntityCosts();

        /// <summary>
        /// Every step of this stub builder ignores its argument, and the conversion at the end
        /// yields an empty template, so no cost, maintenance, priority or worker count is kept; in
        /// the game these steps record the values that become the entity's costs.
        /// </summary>
        public sealed class Builder
        {
            public Builder CP(int quantity) => this;

            public Builder MaintenanceT1(int quantity) => this;

            public Builder Priority(int priority) => this;

            public Builder Workers(int workers) => this;

            public static implicit operator EntityCostsTpl(Builder builder) => new EntityCostsTpl();
        }
    }

    public sealed class EntityCosts { }

    public readonly record struct ToolbarEntryData(Proto.ID CategoryId);

    /// 建筑类原型构建器的公共部分
    public abstract class ProtoBuilderState<TSelf> where TSelf : ProtoBuilderState<TSelf>
    {
        protected readonly ProtoRegistrator Registrator;
        protected readonly string Name;
        protected readonly Proto.ID Id;
        protected LocStr DescriptionStr;
        protected EntityLayout Layout;
        protected string PrefabPath;
        protected string IconPath;

        protected ProtoBuilderState(ProtoRegistrator registrator, string name, Proto.ID id)
        {
            Registrator = registrator;
            Name = name;
            Id = id;
        }

        protected Proto.Str Strings => new Proto.Str(new LocStr(Id + "__name", Name), DescriptionStr);

        private TSelf Self => (TSelf)this;

        public TSelf Description(string description, string comment = "") => Description(new LocStr(Id + "__desc", description));

        public TSelf Description(LocStr description)
        {
            DescriptionStr = description;
            return Self;
        }

        /// <summary>
        /// This stub drops the cost template, while the game's builder keeps it for the built
        /// prototype's costs.
        /// </summary>
        public TSelf SetCost(EntityCostsTpl costs, bool skipCheck = false) => Self;

        /// <summary>
        /// This stub drops the categories, while in the game they decide which toolbar section
        /// lists the building.
        /// </summary>
        public TSelf SetCategories(params Proto.ID[] categories) => Self;

        public TSelf SetLayout(params string[] rows)
        {
            Layout = Registrator.LayoutParser.ParseLayoutOrThrow(rows);
            return Self;
        }

        public TSelf SetPrefabPath(string path)
        {
            PrefabPath = path;
            return Self;
        }

        public TSelf SetCustomIconPath(string path)
        {
            IconPath = path;
            return Self;
        }

        public TSelf EnableInstancedRendering(ImmutableArray<string> ignoredSubmodels) => Self;
    }
}

namespace Mafi.Core.Products
{
    public class ProductProto : Proto
    {
        public new readonly record struct ID(string Value)
        {
            public override string ToString() => Value;

            public static implicit operator Proto.ID(ID id) => new Proto.ID(id.Value);
        }

        public ProductProto(ID id, Str strings) : base(id, strings) { }
    }

    public class CountableProductProto : ProductProto
    {
        public CountableProductProto(ID id, Str strings) : base(id, strings) { }
    }

    public class FluidProductProto : ProductProto
    {
        public FluidProductProto(ID id, Str strings) : base(id, strings) { }
    }

    public readonly record struct ProductType(string Name);

    public class LooseProductProto : ProductProto
    {
        public static readonly ProductType ProductType = new ProductType("Loose");

        public LooseProductProto(ID id, Str strings) : base(id, strings) { }
    }

    public enum CountableProductStackingMode { Auto, Never }

    public sealed class LoosePileTextureParams
    {
        public static readonly LoosePileTextureParams Default = new LoosePileTextureParams();
    }

    public readonly record struct ProductQuantity(ProductProto Product, Quantity Quantity);

    public static class ProductQuantityExtensions
    {
        /// 例如 75.Of(产品ID, 原型数据库)：产品不存在时为 None
        public static Option<ProductQuantity> Of(this int quantity, ProductProto.ID productId, ProtosDb protosDb) =>
            protosDb.TryGetProto(productId, out ProductProto product)
                ? Option<ProductQuantity>.Some(new ProductQuantity(product, new Quantity(quantity)))
                : Option<ProductQuantity>.None;
    }
}

namespace Mafi.Core.Game
{
    public interface IConfig { }
}

namespace Mafi.Core.Mods
{
    /// 游戏加载的模组
    public interface IMod
    {
        string Name { get; }

        Option<Game.IConfig> ModConfig { get; }

        void RegisterPrototypes(ProtoRegistrator registrator);

        void RegisterDependencies(DependencyResolverBuilder depBuilder, ProtosDb protosDb, bool gameWasLoaded);

        void Initialize(DependencyResolver resolver, bool gameWasLoaded);
    }

    public interface IModData
    {
        void RegisterData(ProtoRegistrator registrator);
    }

    /// 从 mod.json 读取的清单
    public sealed class ModManifest
    {
        public string Id { get; }

        public string Version { get; }

        public IReadOnlyList<string> PrimaryDlls { get; }

        public ModManifest(string id, string version, IReadOnlyList<string> primaryDlls)
        {
            Id = id;
            Version = version;
            PrimaryDlls = primaryDlls;
        }
    }

    public sealed class ModJsonConfig
    {
        public ModJsonConfig(IMod mod) { }
    }

    public sealed class ProtoRegistrator
    {
        public ProtosDb PrototypesDb { get; }

        public IEntityLayoutParser LayoutParser { get; } = new EntityLayoutParser();

        public MachineProtoBuilder MachineProtoBuilder { get; }

        public RecipeProtoBuilder RecipeProtoBuilder { get; }

        public ResearchNodeProtoBuilder ResearchNodeProtoBuilder { get; }

        public TruckProtoBuilder TruckProtoBuilder { get; }

        public FuelTankProtoBuilder FuelTankProtoBuilder { get; }

        public FuelStationProtoBuilder FuelStationProtoBuilder { get; }

        public RainwaterHarvesterProtoBuilder RainwaterHarvesterProtoBuilder { get; }

        public ProtoRegistrator(ProtosDb protosDb)
        {
            PrototypesDb = protosDb;
            MachineProtoBuilder = new MachineProtoBuilder(this);
            RecipeProtoBuilder = new RecipeProtoBuilder(this);
            ResearchNodeProtoBuilder = new ResearchNodeProtoBuilder(this);
            TruckProtoBuilder = new TruckProtoBuilder(this);
            FuelTankProtoBuilder = new FuelTankProtoBuilder(this);
            FuelStationProtoBuilder = new FuelStationProtoBuilder(this);
            RainwaterHarvesterProtoBuilder = new RainwaterHarvesterProtoBuilder(this);
        }

        public void RegisterData<T>() where T : IModData, new() => new T().RegisterData(this);

        public ImmutableArray<ToolbarEntryData> GetCategoryToArray(params Proto.ID[] categories) =>
            ImmutableArray.Create(categories.Select(id => new ToolbarEntryData(id)).ToArray());
    }
}

namespace Mafi.Base
{
    /// 可计数产品：Register 以字段的 ID 和特性里的名称添加产品
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class CountableProductAttribute : Attribute
    {
        public string Name { get; }

        /// <summary>
        /// This stub keeps only the display name and ignores the prefab path, the icon path and the
        /// other parameters, which the game's attribute also uses when it creates the product.
        /// </summary>
        public CountableProductAttribute(string prefabPath, string name, string iconPath = null, params object[] otherParams) => Name = name;

        public void Register(ProtoRegistrator registrator, FieldInfo field)
        {
            var id = (ProductProto.ID)field.GetValue(null);
            registrator.PrototypesDb.Add(new CountableProductProto(id, Proto.CreateStr(id, Name)));
        }
    }

    /// 原版游戏的 ID（只有本模组用到的）
    public static class Ids
    {
        public static class Products
        {
            public static readonly ProductProto.ID Acid = new ProductProto.ID("Acid");
            public static readonly ProductProto.ID Ammonia = new ProductProto.ID("Ammonia");
            public static readonly ProductProto.ID AnimalFeed = new ProductProto.ID("AnimalFeed");
            public static readonly ProductProto.ID Brine = new ProductProto.ID("Brine");
            public static readonly ProductProto.ID CarbonDioxide = new ProductProto.ID("CarbonDioxide");
            public static readonly ProductProto.ID Cement = new ProductProto.ID("Cement");
            public static readonly ProductProto.ID Coal = new ProductProto.ID("Coal");
            public static readonly ProductProto.ID ConcreteSlab = new ProductProto.ID("ConcreteSlab");
            public static readonly ProductProto.ID ConstructionParts = new ProductProto.ID("ConstructionParts");
            public static readonly ProductProto.ID ConstructionParts2 = new ProductProto.ID("ConstructionParts2");
            public static readonly ProductProto.ID ConstructionParts3 = new ProductProto.ID("ConstructionParts3");
            public static readonly ProductProto.ID ConstructionParts4 = new ProductProto.ID("ConstructionParts4");
            public static readonly ProductProto.ID Copper = new ProductProto.ID("Copper");
            public static readonly ProductProto.ID CornMash = new ProductProto.ID("CornMash");
            public static readonly ProductProto.ID CrudeOil = new ProductProto.ID("CrudeOil");
            public static readonly ProductProto.ID Diesel = new ProductProto.ID("Diesel");
            public static readonly ProductProto.ID Dirt = new ProductProto.ID("Dirt");
            public static readonly ProductProto.ID Electronics = new ProductProto.ID("Electronics");
            public static readonly ProductProto.ID Ethanol = new ProductProto.ID("Ethanol");
            public static readonly ProductProto.ID Exhaust = new ProductProto.ID("Exhaust");
            public static readonly ProductProto.ID FertilizerChemical = new ProductProto.ID("FertilizerChemical");
            public static readonly ProductProto.ID FertilizerChemical2 = new ProductProto.ID("FertilizerChemical2");
            public static readonly ProductProto.ID FertilizerOrganic = new ProductProto.ID("FertilizerOrganic");
            public static readonly ProductProto.ID FuelGas = new ProductProto.ID("FuelGas");
            public static readonly ProductProto.ID Graphite = new ProductProto.ID("Graphite");
            public static readonly ProductProto.ID HeavyOil = new ProductProto.ID("HeavyOil");
            public static readonly ProductProto.ID Hydrogen = new ProductProto.ID("Hydrogen");
            public static readonly ProductProto.ID Iron = new ProductProto.ID("Iron");
            public static readonly ProductProto.ID LabEquipment = new ProductProto.ID("LabEquipment");
            public static readonly ProductProto.ID LabEquipment2 = new ProductProto.ID("LabEquipment2");
            public static readonly ProductProto.ID LabEquipment3 = new ProductProto.ID("LabEquipment3");
            public static readonly ProductProto.ID LabEquipment4 = new ProductProto.ID("LabEquipment4");
            public static readonly ProductProto.ID LightOil = new ProductProto.ID("LightOil");
            public static readonly ProductProto.ID Limestone = new ProductProto.ID("Limestone");
            public static readonly ProductProto.ID MechanicalParts = new ProductProto.ID("MechanicalParts");
            public static readonly ProductProto.ID Naphtha = new ProductProto.ID("Naphtha");
            public static readonly ProductProto.ID PollutedAir = new ProductProto.ID("PollutedAir");
            public static readonly ProductProto.ID Potato = new ProductProto.ID("Potato");
            public static readonly ProductProto.ID RailParts = new ProductProto.ID("RailParts");
            public static readonly ProductProto.ID Recyclables = new ProductProto.ID("Recyclables");
            public static readonly ProductProto.ID Rock = new ProductProto.ID("Rock");
            public static readonly ProductProto.ID Rubber = new ProductProto.ID("Rubber");
            public static readonly ProductProto.ID SourWater = new ProductProto.ID("SourWater");
            public static readonly ProductProto.ID SteamHi = new ProductProto.ID("SteamHi");
            public static readonly ProductProto.ID Steel = new ProductProto.ID("Steel");
            public static readonly ProductProto.ID Sulfur = new ProductProto.ID("Sulfur");
            public static readonly ProductProto.ID VehicleParts = new ProductProto.ID("VehicleParts");
            public static readonly ProductProto.ID VehicleParts2 = new ProductProto.ID("VehicleParts2");
            public static readonly ProductProto.ID VehicleParts3 = new ProductProto.ID("VehicleParts3");
            public static readonly ProductProto.ID Waste = new ProductProto.ID("Waste");
            public static readonly ProductProto.ID Water = new ProductProto.ID("Water");
        }

        public static class Machines
        {
            public static MachineProto.ID CreateId(string id) => new MachineProto.ID(id);
        }

        public static class Recipes
        {
            public static RecipeProto.ID CreateId(string id) => new RecipeProto.ID(id);
        }

        public static class Research
        {
            public static ResearchNodeProto.ID CreateId(string id) => new ResearchNodeProto.ID(id);
        }

        public static class Buildings
        {
            public static readonly Core.Entities.Static.StaticEntityProto.ID VehiclesDepot = new Core.Entities.Static.StaticEntityProto.ID("VehiclesDepot");
            public static readonly Core.Entities.Static.StaticEntityProto.ID VehiclesDepotT2 = new Core.Entities.Static.StaticEntityProto.ID("VehiclesDepotT2");
            public static readonly Core.Entities.Static.StaticEntityProto.ID VehiclesDepotT3 = new Core.Entities.Static.StaticEntityProto.ID("VehiclesDepotT3");
        }

        public static class VehicleGroups
        {
            public static readonly Proto.ID TrucksT2 = new Proto.ID("TrucksT2");
        }

        public static class ToolbarCategories
        {
            public static readonly Proto.ID Production_General = new Proto.ID("Production_General");
            public static readonly Proto.ID Vehicles = new Proto.ID("Vehicles");
            public static readonly Proto.ID Water = new Proto.ID("Water");
            public static readonly Proto.ID Trains_Structures = new Proto.ID("Trains_Structures");
        }

        public static class Trains
        {
            public static Proto.ID GetFuelTankId(Core.Entities.Dynamic.DynamicEntityProto.ID locomotiveId, ProductProto.ID fuelId) =>
                new Proto.ID(locomotiveId + "_FuelTank_" + fuelId);
        }
    }

    /// 原版建造成本（简易）
    public static class Costs
    {
        /// <summary>
        /// In this stub these are empty templates, unlike the game, where they hold the actual
        /// costs of the vanilla entities.
        /// </summary>
        public static class Buildings
        {
            public static readonly EntityCostsTpl FuelStationT1 = new EntityCostsTpl();
            public static readonly EntityCostsTpl RainwaterHarvester = new EntityCostsTpl();
            public static readonly EntityCostsTpl TrainStationFuelSteam = new EntityCostsTpl();
        }

        public static class Vehicles
        {
            public static readonly EntityCostsTpl TruckT1 = new EntityCostsTpl();
            public static readonly EntityCostsTpl ExcavatorT3H = new EntityCostsTpl();
        }

        public static class Trains
        {
            public static readonly EntityCostsTpl LocomotiveT1Diesel = new EntityCostsTpl();
        }
    }
}
