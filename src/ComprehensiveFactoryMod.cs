/*
 * Defines a mod entry point that the game's mod host calls through IMod. The constructor stores
 * the manifest and builds a JSON config bound to this instance. RegisterPrototypes runs a fixed
 * sequence of IModData classes against the registrator. RegisterDependencies then looks up the
 * syphilis disease proto in ProtosDb, so it can only find it if SyphilisDiseaseData has already
 * added it under SyphilisDiseaseData.SyphilisId. Initialize stores the loaded flag and logs the
 * save and mod versions from the resolved ComprehensiveFactoryConfig.
 */
using Mafi;
using Mafi.Base.Prototypes.Trains;
using Mafi.Collections;
using Mafi.Core.Game;
using Mafi.Core.Mods;
using Mafi.Core.Population;
using Mafi.Core.Prototypes;
using System;

namespace ComprehensiveFactoryMod
{
    /// <summary>
    /// 综合工厂模组主类
    /// <para>版本: 10.0.0</para>
    /// <para>包含自定义产品(避孕套、避孕套B)、机器和研究项目，集中存放在player目录下便于识别和管理</para>
    /// </summary>
    public sealed class ComprehensiveFactoryMod : IMod, IDisposable
    {
        #region 属性
        
        /// <summary>
        /// 游戏已加载标志
        /// </summary>
        public bool GameWasLoaded;

        /// <summary>
        /// 模组版本号（主版本.次版本.修订号）
        /// </summary>
        public static Version ModVersion = new Version(10, 0, 0);

        /// <summary>
        /// 模组名称（游戏内显示的名称）
        /// </summary>
        public string Name { get { return "ComprehensiveFactoryMod"; } }

        /// <summary>
        /// 内部版本号（建议从1开始的整数，用于版本兼容性检查）
        /// </summary>
        public int Version { get { return 10; } }

        /// <summary>
        /// 是否仅UI模式（不影响游戏逻辑）
        /// </summary>
        public bool IsUiOnly { get { return false; } }

        /// <summary>
        /// 从模组的mod.json加载的清单
        /// </summary>
        public ModManifest Manifest { get; }

        /// <summary>
        /// 模组配置的JSON文件
        /// </summary>
        public ModJsonConfig JsonConfig { get; }

        // 模组配置实例
        /// <summary>
        /// 模组配置
        /// </summary>
        public Option<IConfig> ModConfig
        {
            get
            {
                // Each read of ModConfig builds a fresh ComprehensiveFactoryConfig, so two reads
                // return different objects, and state set on one is not visible through the other.
                return Option<IConfig>.Some(new ComprehensiveFactoryConfig());
            }
        }

        /// <summary>
        /// 模组构造函数
        /// </summary>
        /// <param name="manifest">模组清单</param>
        public ComprehensiveFactoryMod(ModManifest manifest)
        {
            // Manifest is assigned before the JSON config is created, so the mod instance handed
            // to ModJsonConfig already carries its manifest.
            Manifest = manifest;
            JsonConfig = new ModJsonConfig(this);
        }
        #endregion

        #region 原型注册

        /// <summary>
        /// 注册模组原型
        /// <para>注册所有自定义游戏对象，包括产品、机器、研究项目等</para>
        /// </summary>
        /// <param name="registrator">原型注册器</param>
        public void RegisterPrototypes(ProtoRegistrator registrator)
        {
            // 原有数据的注册
            // 注册沥青产品
            registrator.RegisterData<AsphaltProductsData>();
            Log.Info($"{Name}: 沥青注册类");
            // RegisterData calls run in the order written. A data class that fetches protos with
            // GetOrThrow needs those protos added earlier. ExcavatorT4Battery, for example,
            // fetches the base vehicle depots and throws if they are absent.
            registrator.RegisterData<MachineDef>();
            registrator.RegisterData<CondomData>();
            Log.Info("避孕套产品注册成功");
            registrator.RegisterData<CondomBData>();
            Log.Info("旧避孕套产品注册成功");
            registrator.RegisterData<RadiumData>();
            registrator.RegisterData<PenicillinGData>();
            registrator.RegisterData<batteryData>();
            registrator.RegisterData<PowsData>();
            registrator.RegisterData<JbatteryData>();
            registrator.RegisterData<ComprehensiveFactoryMachineDef>();
            registrator.RegisterData<RecipesDef>();
            registrator.RegisterData<ResearchDt>();
            registrator.RegisterData<BatteryT1>();
            registrator.RegisterData<CustomFuelStationT1>();
            registrator.RegisterData<ElectricLocomotiveMod>();
            registrator.RegisterData<TrainStationsData1>();
            registrator.RegisterData<ExcavatorT4Battery>();
            // The log lines mark how far registration got. If one RegisterData call throws, the
            // messages after it never appear.
            Log.Info($"{Name}: 欢愉之屋原型注册成功");
            
            // 注册梅毒疾病原型
            registrator.RegisterData<SyphilisDiseaseData>();
            // This registration puts the proto into the database under
            // SyphilisDiseaseData.SyphilisId. The TryGetProto lookup in RegisterDependencies
            // depends on that id.
            Log.Info("梅毒疾病模块注册成功");
            
            // 注册加强集水器原型
            registrator.RegisterData<AdvancedRainwaterHarvesterData>();
            Log.Info("加强集水器注册成功");
        }
        #endregion

        #region 依赖注册

        /// <summary>
        /// 注册模组依赖
        /// <para>将自定义类型注册到依赖注入系统中</para>
        /// </summary>
        /// <param name="depBuilder">依赖解析器构建器</param>
        /// <param name="protosDb">原型数据库</param>
        /// <param name="gameWasLoaded">游戏是否已加载</param>
        public void RegisterDependencies(DependencyResolverBuilder depBuilder, ProtosDb protosDb, bool gameWasLoaded)
        {
            // 检查梅毒疾病原型是否存在于ProtosDb，如果存在则注册为全局依赖
            SyphilisDiseaseProto syphilisProto;
            // TryGetProto reports a miss through its return value instead of throwing. A missing
            // proto takes the else branch, which only logs an error and registers nothing for the
            // disease types.
            if (protosDb.TryGetProto<SyphilisDiseaseProto>(SyphilisDiseaseData.SyphilisId, out syphilisProto))
            {
                // The same instance is exposed under both SyphilisDiseaseProto and DiseaseProto. A
                // dependant asking for either type gets this one proto object.
                depBuilder.RegisterInstance<SyphilisDiseaseProto>(
                    syphilisProto
                ).As<SyphilisDiseaseProto>().As<DiseaseProto>();
                
                Log.Info("梅毒疾病原型已注册为全局依赖");
            }
            else
            {
                // The method goes on after this error, so the trigger below is still registered
                // even though no disease proto instance was.
                Log.Error("无法在ProtosDb中找到梅毒疾病原型！");
            }
            
            // 注册SyphilisDiseaseTrigger作为IDiseaseTrigger服务
            depBuilder.RegisterDependency<SyphilisDiseaseTrigger>()
                .As<IDiseaseTrigger>()
                .AsSelf();
            // SyphilisDiseaseTrigger is registered under IDiseaseTrigger and under its own type
            // whether or not the proto lookup succeeded. It is constructed by the resolver rather
            // than supplied as an instance.
            Log.Info("梅毒触发器注册成功");
        }
        #endregion

        #region 配置修改

        /// <summary>
        /// 修改游戏配置
        /// </summary>
        /// <param name="configs">配置列表</param>
        public void ChangeConfigs(Lyst<IConfig> configs)
        {
        }

        /// <summary>
        /// 初始化模组
        /// </summary>
        /// <param name="resolver">依赖解析器</param>
        /// <param name="gameWasLoaded">游戏是否已加载</param>
        public void Initialize(DependencyResolver resolver, bool gameWasLoaded)
        {
            // The flag is copied into the public GameWasLoaded field. That field is how other code
            // can tell whether a save was loaded or a new game started.
            GameWasLoaded = gameWasLoaded;
            
            // 获取模组配置
            var config = resolver.Resolve<ComprehensiveFactoryConfig>();
            
            // 如果配置存在，尝试加载游戏中的科技状态
            if (config != null)
            {
                // 记录加载的存档版本
                Log.Info($"加载存档版本: {config.LoadedSaveVersion}, 当前Mod版本: {ComprehensiveFactoryConfig.CURRENT_SAVE_VERSION}");
                
                // 检查电动列车是否已解锁
                if (gameWasLoaded)
                {
                    // 游戏加载时，读取存档中的科技状态
                    _ = config.ElectricTrainUnlocked;
                }
            }
        }

        /// <summary>
        /// 早期初始化
        /// </summary>
        /// <param name="resolver">依赖解析器</param>
        public void EarlyInit(DependencyResolver resolver)
        {
        }

        /// <summary>
        /// 迁移JSON配置
        /// </summary>
        /// <param name="oldVersion">旧版本</param>
        /// <param name="jsonConfig">JSON配置</param>
        public void MigrateJsonConfig(VersionSlim oldVersion, Dict<string, object> jsonConfig)
        {
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}
