// Plain stand-in for Captain of Industry's Mafi API, written from the mod's calls (not the game's code).
// 简易替身：建筑、机器、配方、研究与疾病原型及其构建器。构建器按 ID 查找产品和机器（找不到就抛出异常）并把原型加入数据库。
using System;
using System.Collections.Generic;
using System.Linq;
using Mafi.Core.Entities.Static;
using Mafi.Core.Entities.Static.Layout;
using Mafi.Core.Factory.Machines;
using Mafi.Core.Mods;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;

namespace Mafi.Core.Entities.Static.Layout
{
    /// 布局：保存原文行
    public sealed class EntityLayout
    {
        public IReadOnlyList<string> Rows { get; }

        public EntityLayout(IReadOnlyList<string> rows) => Rows = rows;
    }

    public interface IEntityLayoutParser
    {
        EntityLayout ParseLayoutOrThrow(params string[] rows);
    }

    public sealed class EntityLayoutParser : IEntityLayoutParser
    {
        /// <summary>
        /// This only rejects a null, empty or blank-row layout and keeps the rows as text. The
        /// game's parser turns rows into tiles and ports and rejects malformed layouts, so a layout
        /// that passes here can still fail in the game.
        /// </summary>
        public EntityLayout ParseLayoutOrThrow(params string[] rows)
        {
            if (rows == null || rows.Length == 0 || rows.Any(string.IsNullOrEmpty))
            {
                throw new ArgumentException("布局不能为空");
            }
            return new EntityLayout(rows.ToArray());
        }
    }
}

namespace Mafi.Core.Entities.Static
{
    public class StaticEntityProto : Proto
    {
        public new readonly record struct ID(string Value)
        {
            public override string ToString() => Value;

            public static implicit operator Proto.ID(ID id) => new Proto.ID(id.Value);
        }

        public EntityLayout Layout { get; }

        public StaticEntityProto(Proto.ID id, Str strings, EntityLayout layout) : base(id, strings) => Layout = layout;
    }
}

namespace Mafi.Core.Entities.Animations
{
    public class AnimationParams { }

    public sealed class LoopAnimationParams : AnimationParams
    {
        /// <summary>
        /// Speed and direction are dropped here, while the game's class keeps them for the
        /// animation.
        /// </summary>
        public LoopAnimationParams(Percent speed, bool isReversed) { }
    }
}

namespace Mafi.Core.Factory.Machines
{
    public sealed class MachineProto : StaticEntityProto
    {
        public new readonly record struct ID(string Value)
        {
            public override string ToString() => Value;

            public static implicit operator Proto.ID(ID id) => new Proto.ID(id.Value);
        }

        private readonly List<Recipes.RecipeProto> m_recipes = new List<Recipes.RecipeProto>();

        public Electricity ElectricityConsumed { get; }

        public IReadOnlyList<Recipes.RecipeProto> Recipes => m_recipes;

        public MachineProto(ID id, Str strings, EntityLayout layout, Electricity electricityConsumed) : base(id, strings, layout) =>
            ElectricityConsumed = electricityConsumed;

        public void AddRecipe(Recipes.RecipeProto recipe) => m_recipes.Add(recipe);
    }

    public sealed class MachineProtoBuilder
    {
        private readonly ProtoRegistrator m_registrator;

        public MachineProtoBuilder(ProtoRegistrator registrator) => m_registrator = registrator;

        public State Start(string name, MachineProto.ID id, string translationComment = null) => new State(m_registrator, name, id);

        public sealed class State : ProtoBuilderState<State>
        {
            private readonly MachineProto.ID m_id;
            private Electricity m_electricity;

            internal State(ProtoRegistrator registrator, string name, MachineProto.ID id) : base(registrator, name, id) => m_id = id;

            public State SetElectricityConsumption(Electricity electricity)
            {
                m_electricity = electricity;
                return this;
            }

            public State ShowTerrainDesignatorsOnCreation() => this;

            public MachineProto BuildAndAdd() => Registrator.PrototypesDb.Add(new MachineProto(m_id, Strings, Layout, m_electricity));
        }
    }
}

namespace Mafi.Core.Factory.Recipes
{
    public sealed class RecipeProto : Proto
    {
        public new readonly record struct ID(string Value)
        {
            public override string ToString() => Value;

            public static implicit operator Proto.ID(ID id) => new Proto.ID(id.Value);
        }

        /// 配方的一项输入或输出
        public readonly record struct Item(ProductProto Product, Quantity Quantity, string Ports);

        public MachineProto Machine { get; }

        public IReadOnlyList<Item> Inputs { get; }

        public IReadOnlyList<Item> Outputs { get; }

        public Duration Duration { get; }

        public Percent PowerMultiplier { get; }

        public RecipeProto(ID id, Str strings, MachineProto machine, IReadOnlyList<Item> inputs, IReadOnlyList<Item> outputs, Duration duration, Percent powerMultiplier)
            : base(id, strings)
        {
            Machine = machine;
            Inputs = inputs;
            Outputs = outputs;
            Duration = duration;
            PowerMultiplier = powerMultiplier;
        }
    }

    public sealed class RecipeProtoBuilder
    {
        private readonly ProtoRegistrator m_registrator;

        public RecipeProtoBuilder(ProtoRegistrator registrator) => m_registrator = registrator;

        public State Start(string name, RecipeProto.ID id, MachineProto.ID machineId) =>
            new State(m_registrator, name, id, m_registrator.PrototypesDb.GetOrThrow<MachineProto>(machineId));

        public sealed class State
        {
            private readonly ProtoRegistrator m_registrator;
            private readonly string m_name;
            private readonly RecipeProto.ID m_id;
            private readonly MachineProto m_machine;
            private readonly List<RecipeProto.Item> m_inputs = new List<RecipeProto.Item>();
            private readonly List<RecipeProto.Item> m_outputs = new List<RecipeProto.Item>();
            private Duration m_duration;
            private Percent m_powerMultiplier = Percent.Hundred;

            internal State(ProtoRegistrator registrator, string name, RecipeProto.ID id, MachineProto machine)
            {
                m_registrator = registrator;
                m_name = name;
                m_id = id;
                m_machine = machine;
            }

            public State AddInput(int quantity, ProductProto.ID productId, string ports = "*")
            {
                m_inputs.Add(new RecipeProto.Item(m_registrator.PrototypesDb.GetOrThrow<ProductProto>(productId), new Quantity(quantity), ports));
                return this;
            }

            public State AddOutput(int quantity, ProductProto.ID productId, string ports = "*")
            {
                m_outputs.Add(new RecipeProto.Item(m_registrator.PrototypesDb.GetOrThrow<ProductProto>(productId), new Quantity(quantity), ports));
                return this;
            }

            public State SetDuration(Duration duration)
            {
                m_duration = duration;
                return this;
            }

            public State SetDurationSeconds(int seconds) => SetDuration(seconds.Seconds());

            public State SetPowerMultiplier(Percent multiplier)
            {
                m_powerMultiplier = multiplier;
                return this;
            }

            public RecipeProto BuildAndAdd()
            {
                var recipe = m_registrator.PrototypesDb.Add(new RecipeProto(m_id, Proto.CreateStr(m_id, m_name), m_machine, m_inputs.ToArray(), m_outputs.ToArray(), m_duration, m_powerMultiplier));
                m_machine.AddRecipe(recipe);
                return recipe;
            }
        }
    }
}

namespace Mafi.Core.Research
{
    public sealed class ResearchNodeProto : Proto
    {
        public new readonly record struct ID(string Value)
        {
            public override string ToString() => Value;

            public static implicit operator Proto.ID(ID id) => new Proto.ID(id.Value);
        }

        /// 研究完成后解锁的原型
        public IReadOnlyList<Proto> Unlocks { get; }

        public ResearchNodeProto(ID id, Str strings, IReadOnlyList<Proto> unlocks) : base(id, strings) => Unlocks = unlocks;
    }

    public sealed class ResearchNodeProtoBuilder
    {
        private readonly ProtoRegistrator m_registrator;

        public ResearchNodeProtoBuilder(ProtoRegistrator registrator) => m_registrator = registrator;

        public State Start(string name, ResearchNodeProto.ID id) => new State(m_registrator, name, id);

        public sealed class State
        {
            private readonly ProtoRegistrator m_registrator;
            private readonly string m_name;
            private readonly ResearchNodeProto.ID m_id;
            private readonly List<Proto> m_unlocks = new List<Proto>();
            private string m_description = "";

            internal State(ProtoRegistrator registrator, string name, ResearchNodeProto.ID id)
            {
                m_registrator = registrator;
                m_name = name;
                m_id = id;
            }

            public State Description(string description)
            {
                m_description = description;
                return this;
            }

            public State AddProtoToUnlock(Proto.ID protoId)
            {
                m_unlocks.Add(m_registrator.PrototypesDb.GetOrThrow<Proto>(protoId));
                return this;
            }

            public ResearchNodeProto BuildAndAdd() =>
                m_registrator.PrototypesDb.Add(new ResearchNodeProto(m_id, Proto.CreateStr(m_id, m_name, m_description), m_unlocks.ToArray()));
        }
    }
}

namespace Mafi.Core.Population
{
    /// 疾病原型
    public class DiseaseProto : Proto
    {
        public DiseaseProto(ID id, Str strings) : base(id, strings) { }
    }
}

namespace Mafi.Core.Buildings.FuelStations
{
    /// 车辆燃料站：保存燃料产品、容量和每辆车的最大补给量
    public sealed class FuelStationProto : StaticEntityProto
    {
        public ProductProto FuelProduct { get; }

        public Quantity Capacity { get; }

        public Quantity MaxTransferQuantityPerVehicle { get; }

        public FuelStationProto(Proto.ID id, Str strings, EntityLayout layout, ProductProto fuelProduct, Quantity capacity, Quantity maxTransferQuantityPerVehicle)
            : base(id, strings, layout)
        {
            FuelProduct = fuelProduct;
            Capacity = capacity;
            MaxTransferQuantityPerVehicle = maxTransferQuantityPerVehicle;
        }
    }

    public sealed class FuelStationProtoBuilder
    {
        private readonly ProtoRegistrator m_registrator;

        public FuelStationProtoBuilder(ProtoRegistrator registrator) => m_registrator = registrator;

        public State Start(string name, StaticEntityProto.ID id) => new State(m_registrator, name, id);

        public sealed class State : ProtoBuilderState<State>
        {
            private ProductProto.ID m_fuelProductId;
            private int m_capacity;
            private int m_maxTransferPerVehicle;

            internal State(ProtoRegistrator registrator, string name, Proto.ID id) : base(registrator, name, id) { }

            public State SetFuelProto(ProductProto.ID productId)
            {
                m_fuelProductId = productId;
                return this;
            }

            public State SetCapacity(int capacity)
            {
                m_capacity = capacity;
                return this;
            }

            public State SetMaxTransferQuantityPerVehicle(int quantity)
            {
                m_maxTransferPerVehicle = quantity;
                return this;
            }

            public FuelStationProto BuildAndAdd() => Registrator.PrototypesDb.Add(new FuelStationProto(Id, Strings, Layout,
                Registrator.PrototypesDb.GetOrThrow<ProductProto>(m_fuelProductId), new Quantity(m_capacity), new Quantity(m_maxTransferPerVehicle)));
        }
    }
}

namespace Mafi.Core.Buildings.RainwaterHarvesters
{
    /// 雨水收集器：保存构建时给出的所有数值
    public sealed class RainwaterHarvesterProto : StaticEntityProto
    {
        public new readonly record struct ID(string Value)
        {
            public override string ToString() => Value;

            public static implicit operator Proto.ID(ID id) => new Proto.ID(id.Value);
        }

        public ProductProto WaterProto { get; }

        public Quantity Capacity { get; }

        public double WaterCollectedPerDay { get; }

        public string PrefabPath { get; }

        public string IconPath { get; }

        public RainwaterHarvesterProto(ID id, Str strings, EntityLayout layout, ProductProto waterProto, Quantity capacity, double waterCollectedPerDay, string prefabPath, string iconPath)
            : base(id, strings, layout)
        {
            WaterProto = waterProto;
            Capacity = capacity;
            WaterCollectedPerDay = waterCollectedPerDay;
            PrefabPath = prefabPath;
            IconPath = iconPath;
        }
    }

    public sealed class RainwaterHarvesterProtoBuilder
    {
        private readonly ProtoRegistrator m_registrator;

        public RainwaterHarvesterProtoBuilder(ProtoRegistrator registrator) => m_registrator = registrator;

        public State Start(string name, RainwaterHarvesterProto.ID id) => new State(m_registrator, name, id);

        public sealed class State : ProtoBuilderState<State>
        {
            private readonly RainwaterHarvesterProto.ID m_id;
            private ProductProto.ID m_waterId;
            private int m_capacity;
            private double m_waterPerDay;

            internal State(ProtoRegistrator registrator, string name, RainwaterHarvesterProto.ID id) : base(registrator, name, id) => m_id = id;

            public State SetWaterProto(ProductProto.ID waterId)
            {
                m_waterId = waterId;
                return this;
            }

            public State SetCapacity(int capacity)
            {
                m_capacity = capacity;
                return this;
            }

            public State SetWaterCollectedPerDay(double waterPerDay)
            {
                m_waterPerDay = waterPerDay;
                return this;
            }

            public RainwaterHarvesterProto BuildAndAdd() => Registrator.PrototypesDb.Add(new RainwaterHarvesterProto(m_id, Strings, Layout,
                Registrator.PrototypesDb.GetOrThrow<ProductProto>(m_waterId), new Quantity(m_capacity), m_waterPerDay, PrefabPath, IconPath));
        }
    }
}
