// 用替身中的游戏部分开始装有本模组的游戏，检查模组注册的每一项
using System;
using System.IO;
using System.Linq;
using ComprehensiveFactoryMod;
using Mafi;
using Mafi.Core.Buildings.FuelStations;
using Mafi.Core.Buildings.RainwaterHarvesters;
using Mafi.Core.Buildings.VehicleDepots;
using Mafi.Core.Factory.Machines;
using Mafi.Core.Factory.Recipes;
using Mafi.Core.Game;
using Mafi.Core.Population;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;
using Mafi.Core.Research;
using Mafi.Core.Trains;
using Mafi.Core.Vehicles.Excavators;
using Mafi.Core.Vehicles.Trucks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ComprehensiveFactoryMod.Tests
{
    public class GameTests
    {
        /// <summary>
        /// Created once when the class is first used and kept in a static field, so every fact that
        /// reads Game or Db shares one running game; facts that change state or check startup
        /// output start their own game instead.
        /// </summary>
        private static readonly ModdedGame Game = ModdedGame.StartNew();

        private static ProtosDb Db => Game.ProtosDb;

        /// <summary>
        /// Console.Out is process-wide, which is why the assembly attribute turns off parallel
        /// tests. The finally block puts the original writer back even when the action throws, but
        /// the captured text is returned only when the action finishes normally.
        /// </summary>
        private static string CaptureLog(Action action)
        {
            TextWriter original = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(original);
            }
            return log.ToString();
        }

        /// <summary>
        /// Formats one recipe side entry as quantity then product id, for example "100 batteryDUI",
        /// so inputs and outputs can be compared as ordered string arrays.
        /// </summary>
        private static string Text(RecipeProto.Item item) => $"{item.Quantity.Value} {item.Product.Id}";

        /// <summary>
        /// Returns the ids of all depots whose buildable entities contain the vehicle, in the order
        /// the database enumerates them; the callers compare against an ordered array, so a change
        /// in that order fails them.
        /// </summary>
        private static string[] DepotsHolding(Proto vehicle) =>
            Db.All<VehicleDepotProto>().Where(d => d.BuildableEntities.Contains(vehicle)).Select(d => d.Id.Value).ToArray();

        [Fact]
        public void Load_builds_the_mod_from_mod_json_and_runs_its_three_calls()
        {
            // Starts at null because the game is assigned inside the lambda, and the compiler
            // needs it definitely assigned before use.
            ModdedGame game = null;
            string log = CaptureLog(() => game = ModdedGame.StartNew());

            var mod = Assert.IsType<ComprehensiveFactoryMod>(game.Mod);
            Assert.Equal("ComprehensiveFactoryMod", mod.Manifest.Id);
            Assert.Equal("10.0.0", mod.Manifest.Version);
            Assert.Contains("加强集水器注册成功", log);
            Assert.Contains("梅毒触发器注册成功", log);
            // A freshly started game logs save version 0, while the loaded game in the last fact
            // logs 8.
            Assert.Contains("加载存档版本: 0", log);
        }

        [Fact]
        public void Products_are_countable_with_their_names()
        {
            var expected = new[]
            {
                ("Condom", "避孕套"), ("CondomB", "旧避孕套"), ("AsphaltSlab", "沥青"), ("Radium", "镭"),
                ("PenicillinG", "青霉素G"), ("batteryDUI", "电池组"), ("PowsDUI", "KW/h"), ("JbatteryDUI", "旧电池组"),
            };
            // GetOrThrow fails the fact when an id is absent, so each pair checks both
            // registration and the translated name.
            foreach (var (id, name) in expected)
            {
                var product = Db.GetOrThrow<CountableProductProto>(new ProductProto.ID(id));
                Assert.Equal(name, product.Strings.Name.TranslatedString);
            }
        }

        [Fact]
        public void Machines_hold_their_recipes()
        {
            var assembler = Db.GetOrThrow<MachineProto>(FactoryLIDs.Machines.ComprehensiveAssembler);
            var plant = Db.GetOrThrow<MachineProto>(FactoryLIDs.Machines.ComprehensiveProductionPlant);
            var jdc = Db.GetOrThrow<MachineProto>(FactoryLIDs.Machines.jdc);

            Assert.Equal("综合组装机", assembler.Strings.Name.TranslatedString);
            Assert.Equal(41, assembler.Recipes.Count);
            Assert.Equal("欢愉之屋", plant.Strings.Name.TranslatedString);
            Assert.Equal("避孕套处理", Assert.Single(plant.Recipes).Strings.Name.TranslatedString);
            Assert.Equal("放电", Assert.Single(jdc.Recipes).Strings.Name.TranslatedString);
            // The total of 43 equals the 41 assembler recipes plus the single recipes of the plant
            // and jdc.
            Assert.Equal(43, Db.All<RecipeProto>().Count());
        }

        [Fact]
        public void Discharge_recipe_turns_battery_packs_into_old_packs_and_kwh()
        {
            var recipe = Db.GetOrThrow<RecipeProto>(FactoryLIDs.Recipes.batteryDUI3);

            // Ids are compared by value, so this checks that the recipe points at the jdc machine
            // without needing the same object.
            Assert.Equal(FactoryLIDs.Machines.jdc.Value, recipe.Machine.Id.Value);
            Assert.Equal(new[] { "100 batteryDUI" }, recipe.Inputs.Select(Text));
            // With Text, 100 batteryDUI in gives 95 JbatteryDUI and 100 PowsDUI out, in that
            // output order.
            Assert.Equal(new[] { "95 JbatteryDUI", "100 PowsDUI" }, recipe.Outputs.Select(Text));
        }

        [Fact]
        public void Research_unlocks_the_assembler()
        {
            var node = Db.GetOrThrow<ResearchNodeProto>(FactoryLIDs.Research.ComprehensiveAssemblyResearch);

            Assert.Equal("综合组装研究", node.Strings.Name.TranslatedString);
            // Single requires exactly one unlock, and Same requires it to be the very assembler
            // instance held in the database.
            Assert.Same(Db.GetOrThrow<MachineProto>(FactoryLIDs.Machines.ComprehensiveAssembler), Assert.Single(node.Unlocks));
        }

        [Fact]
        public void Electric_truck_runs_on_kwh_and_is_built_at_three_depots()
        {
            var truck = Db.GetOrThrow<TruckProto>(new Proto.ID("BatteryT1"));

            Assert.Equal("电动重载卡车", truck.Strings.Name.TranslatedString);
            Assert.Equal(2000, truck.Capacity.Value);
            Assert.Equal("PowsDUI", truck.FuelTank.Product.Id.Value);
            Assert.Equal(40, truck.FuelTank.Capacity.Value);
            Assert.Equal(20, truck.FuelTank.Duration.Minutes);
            // The truck burns PowsDUI without producing any waste product.
            Assert.False(truck.FuelTank.WasteProduct.HasValue);
            // The truck must be buildable at exactly these three depots, listed in this order.
            Assert.Equal(new[] { "VehiclesDepot", "VehiclesDepotT2", "VehiclesDepotT3" }, DepotsHolding(truck));
        }

        [Fact]
        public void Battery_swap_station_holds_kwh()
        {
            var station = Db.GetOrThrow<FuelStationProto>(new Proto.ID("CustomFuelStationT1"));

            Assert.Equal("换电站", station.Strings.Name.TranslatedString);
            Assert.Equal("PowsDUI", station.FuelProduct.Id.Value);
            Assert.Equal(240, station.Capacity.Value);
            // With a capacity of 240 and at most 20 handed to each vehicle, a full station serves
            // 12 maximum-size transfers before it is empty.
            Assert.Equal(20, station.MaxTransferQuantityPerVehicle.Value);
        }

        [Fact]
        public void Electric_locomotive_has_a_kwh_tank()
        {
            var loco = Db.GetOrThrow<LocomotiveProto>(new Proto.ID("ElectricLocoT1"));

            Assert.Equal("高速电动火车", loco.Strings.Name.TranslatedString);
            Assert.Equal("PowsDUI", loco.FuelTank.Product.Id.Value);
            Assert.Equal(100, loco.FuelTank.Capacity.Value);
            Assert.Equal(120, loco.MaxSpeedKmh.Value);
        }

        [Fact]
        public void Train_fuel_station_refuels_with_kwh()
        {
            var station = Db.GetOrThrow<TrainStationFuelProto>(new Proto.ID("CoalWater_FuelStation_V1"));

            Assert.Equal("电能燃料模块", station.Strings.Name.TranslatedString);
            // Single fails if the module lists more than one fuel, so PowsDUI at 75 must be its
            // only entry.
            var fuel = Assert.Single(station.Fuels);
            Assert.Equal("PowsDUI", fuel.Product.Id.Value);
            Assert.Equal(75, fuel.Quantity.Value);
        }

        [Fact]
        public void Battery_excavator_loads_only_trucks_without_a_product_type_or_with_a_loose_one()
        {
            var excavator = Db.GetOrThrow<ExcavatorProto>(new Proto.ID("ExcavatorT4Battery"));
            // Builds a minimal truck in which only the product type varies, with defaults, nulls
            // and no attachments for everything else, so the excavator check depends on that type
            // alone.
            Func<Option<ProductType>, TruckProto> truck = type =>
                new TruckProto(new Proto.ID("T"), default, default, null, null, type, new TruckAttachmentProto[0]);

            Assert.Equal("大型挖掘机T4（电池）", excavator.Strings.Name.TranslatedString);
            Assert.Equal(800, excavator.Capacity.Value);
            Assert.Equal("PowsDUI", excavator.FuelTank.Product.Id.Value);
            Assert.Equal(100, excavator.FuelTank.Capacity.Value);
            Assert.Equal(new[] { "VehiclesDepot", "VehiclesDepotT2", "VehiclesDepotT3" }, DepotsHolding(excavator));
            // Three cases: the registered battery truck and a truck with the loose product type
            // are accepted, while a truck typed Fluid is refused.
            Assert.True(excavator.CanExcavateInto(Db.GetOrThrow<TruckProto>(new Proto.ID("BatteryT1"))));
            Assert.True(excavator.CanExcavateInto(truck(LooseProductProto.ProductType)));
            Assert.False(excavator.CanExcavateInto(truck(new ProductType("Fluid"))));
        }

        [Fact]
        public void Rainwater_harvester_takes_its_values_from_protected_data()
        {
            var harvester = Db.GetOrThrow<RainwaterHarvesterProto>(FactoryLIDs.Buildings.AdvancedRainwaterHarvester);

            Assert.Equal("高级雨水收集器", harvester.Strings.Name.TranslatedString);
            Assert.Equal("大容量的雨水收集器，每天收集的雨水多于普通雨水收集器。", harvester.Strings.DescShort.TranslatedString);
            Assert.Equal(500, harvester.Capacity.Value);
            Assert.Equal(120.0, harvester.WaterCollectedPerDay);
            Assert.Equal("Water", harvester.WaterProto.Id.Value);
            Assert.Equal("Assets/Base/Buildings/RainwaterHarvester.prefab", harvester.PrefabPath);
            Assert.Equal("Assets/LorvoVo/Icons/AdvancedRainwaterHarvester.png", harvester.IconPath);
            // Only the row count and the first row are checked; the other layout rows may change
            // without failing this fact.
            Assert.Equal(4, harvester.Layout.Rows.Count);
            Assert.Equal("X@<[3][3][3][3]", harvester.Layout.Rows[0]);
            // The harvester must carry exactly one parameter, and it must be a
            // DisableQuickBuildParam.
            Assert.IsType<DisableQuickBuildParam>(Assert.Single(harvester.Params));
        }

        [Fact]
        public void Syphilis_trigger_resolves_with_the_registered_disease()
        {
            // Resolving the interface must give the concrete trigger type, and the final Same
            // check shows the interface and the concrete type resolve to one shared instance.
            var trigger = Assert.IsType<SyphilisDiseaseTrigger>(Game.Resolver.Resolve<IDiseaseTrigger>());

            Assert.Same(Db.GetOrThrow<SyphilisDiseaseProto>(SyphilisDiseaseData.SyphilisId), trigger.Disease);
            Assert.Equal("梅毒", trigger.Disease.Strings.Name.TranslatedString);
            Assert.Same(trigger, Game.Resolver.Resolve<SyphilisDiseaseTrigger>());
        }

        [Fact]
        public void Without_the_syphilis_proto_no_disease_is_registered()
        {
            // A new builder and an empty ProtosDb are passed, so the disease proto cannot be found
            // during registration.
            var builder = new DependencyResolverBuilder();

            string log = CaptureLog(() => Game.Mod.RegisterDependencies(builder, new ProtosDb(), false));

            Assert.Contains("无法在ProtosDb中找到梅毒疾病原型！", log);
            // Because nothing is registered for DiseaseProto, resolving it from the built resolver
            // must throw InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => builder.BuildResolver().Resolve<DiseaseProto>());
        }

        [Fact]
        public void Config_is_saved_and_loaded_with_the_game()
        {
            // Uses its own game so the config changes below stay out of the shared Game.
            ModdedGame game = ModdedGame.StartNew();
            var config = game.Resolver.Resolve<ComprehensiveFactoryConfig>();
            config.ElectricTrainUnlocked = true;
            config.BatteryProductionCount = 3;
            var save = new MemoryStream();
            game.Save(save);
            // The stream must be rewound after writing; otherwise Load would start reading at the
            // end of the saved data.
            save.Position = 0;

            ModdedGame loaded = null;
            string log = CaptureLog(() => loaded = ModdedGame.Load(save));

            var loadedConfig = loaded.Resolver.Resolve<ComprehensiveFactoryConfig>();
            // NotSame proves loading built a new config, so the values checked below came back
            // through the save data rather than from the old object.
            Assert.NotSame(config, loadedConfig);
            // The loaded config must also be the instance registered under IConfig.
            Assert.Same(loadedConfig, loaded.Resolver.Resolve<IConfig>());
            Assert.Equal(8, loadedConfig.LoadedSaveVersion);
            Assert.True(loadedConfig.ElectricTrainUnlocked);
            Assert.Equal(3, loadedConfig.BatteryProductionCount);
            Assert.Contains("加载存档版本: 8", log);
        }
    }
}
