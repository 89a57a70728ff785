// Plain stand-in for Captain of Industry's Mafi API, written from the mod's calls (not the game's code).
// 游戏加载模组的部分（简易替身）：注册原版原型，按 mod.json 构建模组，依次调用
// RegisterPrototypes、RegisterDependencies、Initialize，并把模组配置写入存档、从存档读出。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Mafi.Base;
using Mafi.Core.Buildings.VehicleDepots;
using Mafi.Core.Mods;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;
using Mafi.Core.Vehicles;
using Mafi.Serialization;

namespace Mafi.Core.Game
{
    /// 装了一个模组的游戏
    public sealed class ModdedGame
    {
        public IMod Mod { get; }

        public ProtosDb ProtosDb { get; }

        public DependencyResolver Resolver { get; }

        /// 模组注册的原型（不含原版原型），按注册顺序
        public IReadOnlyList<Proto> ModProtos { get; }

        private ModdedGame(IMod mod, ProtosDb protosDb, DependencyResolver resolver, IReadOnlyList<Proto> modProtos)
        {
            Mod = mod;
            ProtosDb = protosDb;
            Resolver = resolver;
            ModProtos = modProtos;
        }

        public static string DefaultModJsonPath => Path.Combine(AppContext.BaseDirectory, "mod.json");

        /// 新游戏：配置为模组的 ModConfig
        public static ModdedGame StartNew(string modJsonPath = null) => Start(modJsonPath ?? DefaultModJsonPath, null);

        /// 读取存档：配置从存档反序列化
        public static ModdedGame Load(Stream save, string modJsonPath = null) => Start(modJsonPath ?? DefaultModJsonPath, save);

        /// 保存：通过配置类型的静态 Serialize(value, BlobWriter) 写入
        public void Save(Stream stream)
        {
            // Only the mod's config is written, so a save made here holds no world state, unlike a
            // game save, which holds the whole game.
            var writer = new BlobWriter(stream);
            IConfig config = Resolver.Resolve<IConfig>();
            config.GetType().GetMethod("Serialize", BindingFlags.Public | BindingFlags.Static)
                .Invoke(null, new object[] { config, writer });
            writer.Finish();
        }

        private static ModdedGame Start(string modJsonPath, Stream save)
        {
            IMod mod = CreateMod(modJsonPath);
            var protosDb = new ProtosDb();
            RegisterBaseProtos(protosDb);
            int baseCount = protosDb.All<Proto>().Count();
            mod.RegisterPrototypes(new ProtoRegistrator(protosDb));

            bool gameWasLoaded = save != null;
            var depBuilder = new DependencyResolverBuilder();
            if (mod.ModConfig.HasValue)
            {
                IConfig config = gameWasLoaded ? LoadConfig(save, mod.ModConfig.Value.GetType()) : mod.ModConfig.Value;
                var registration = depBuilder.RegisterInstance(config).As(config.GetType());
                foreach (Type type in config.GetType().GetInterfaces())
                {
                    registration.As(type);
                }
            }
            mod.RegisterDependencies(depBuilder, protosDb, gameWasLoaded);
            DependencyResolver resolver = depBuilder.BuildResolver();
            mod.Initialize(resolver, gameWasLoaded);
            return new ModdedGame(mod, protosDb, resolver, protosDb.All<Proto>().Skip(baseCount).ToArray());
        }

        private static IConfig LoadConfig(Stream save, Type configType)
        {
            var reader = new BlobReader(save);
            var config = (IConfig)configType.GetMethod("Deserialize", BindingFlags.Public | BindingFlags.Static)
                .Invoke(null, new object[] { reader });
            reader.Finish();
            return config ?? throw new InvalidDataException("存档中没有模组配置");
        }

        /// 读取 mod.json，加载其中的 DLL，用清单构建 IMod
        private static IMod CreateMod(string modJsonPath)
        {
            ModJson json;
            using (FileStream stream = File.OpenRead(modJsonPath))
            {
                json = (ModJson)new DataContractJsonSerializer(typeof(ModJson)).ReadObject(stream);
            }
            if (string.IsNullOrEmpty(json.Id) || json.PrimaryDlls == null || json.PrimaryDlls.Length == 0)
            {
                throw new InvalidDataException($"{modJsonPath} 缺少 id 或 primary_dlls");
            }
            var manifest = new ModManifest(json.Id, json.Version, json.PrimaryDlls);
            string dir = Path.GetDirectoryName(Path.GetFullPath(modJsonPath));
            foreach (string dll in json.PrimaryDlls)
            {
                Assembly assembly = LoadAssembly(Path.Combine(dir, dll));
                Type modType = assembly.GetTypes().FirstOrDefault(t => typeof(IMod).IsAssignableFrom(t) && !t.IsAbstract);
                if (modType != null)
                {
                    return (IMod)Activator.CreateInstance(modType, manifest);
                }
            }
            throw new InvalidDataException($"{json.Id} 的 DLL 中没有 IMod");
        }

        private static Assembly LoadAssembly(string path)
        {
            try
            {
                return Assembly.Load(AssemblyName.GetAssemblyName(path));
            }
            catch (FileNotFoundException)
            {
                return Assembly.LoadFrom(path);
            }
        }

        /// 原版游戏在模组之前注册的原型：模组用到的产品、三个车库和T2卡车组
        private static void RegisterBaseProtos(ProtosDb protosDb)
        {
            foreach (FieldInfo field in typeof(Ids.Products).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var id = (ProductProto.ID)field.GetValue(null);
                protosDb.Add(new ProductProto(id, Proto.CreateStr(id, id.Value)));
            }
            foreach (var id in new[] { Ids.Buildings.VehiclesDepot, Ids.Buildings.VehiclesDepotT2, Ids.Buildings.VehiclesDepotT3 })
            {
                protosDb.Add(new VehicleDepotProto(id, Proto.CreateStr(id, id.Value)));
            }
            protosDb.Add(new VehicleGroupProto(Ids.VehicleGroups.TrucksT2, Proto.CreateStr(Ids.VehicleGroups.TrucksT2, "T2卡车")));
        }

        [DataContract]
        internal sealed class ModJson
        {
            [DataMember(Name = "id")]
            public string Id { get; set; }

            [DataMember(Name = "version")]
            public string Version { get; set; }

            [DataMember(Name = "primary_dlls")]
            public string[] PrimaryDlls { get; set; }
        }
    }
}
