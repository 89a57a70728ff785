/*
 * Registers one production machine with a 5-by-4 tile layout, a 250 kW power draw and two ports.
 * It uses the T2 captain office prefab and a custom icon, sits in the general production toolbar
 * category and takes its costs from GetBaseMachineCost.
 */
using Mafi;
using Mafi.Core.Products;
using Mafi.Core.Mods;
using Mafi.Core.Prototypes;
using Mafi.Base;
using Mafi.Core;
using Mafi.Collections;
using static ComprehensiveFactoryMod.FactoryLIDs;

namespace ComprehensiveFactoryMod
{
    internal class ComprehensiveFactoryMachineDef : IModData
    {
        /// 注册机器定义
        /// @param registrator 原型注册器
        public void RegisterData(ProtoRegistrator registrator)
        {
            Log.Info("欢愉之屋-蜂功伟业设计 ");
            // Each layout token is three characters wide, so each row string describes five tiles.
            // The [4] tokens are tiles of height 4, and the A and B ports both sit on the left
            // edge with arrows pointing opposite ways.
            registrator.MachineProtoBuilder.Start("欢愉之屋",
                    FactoryLIDs.Machines.ComprehensiveProductionPlant, 
                    "name of a machine") 
                .Description("应米洛主播要求建立的藏污纳垢之所", "配套综合工厂产线设计，蜂功伟业制作") 
                .SetCost(GetBaseMachineCost())
                .SetElectricityConsumption(250.Kw()) 
                .SetLayout(
                    "A#>[4][4][4][4]",
                    "[4][4][4][4][4]",
                    "[4][4][4][4][4]",
                    "B#<[4][4][4][4]"
                ) // 机器布局(A和B是制造工具的点)
                .SetCategories(Ids.ToolbarCategories.Production_General) 
                .ShowTerrainDesignatorsOnCreation()
                .SetPrefabPath("Assets/Base/Buildings/CaptainOfficeT2.prefab")
                .SetCustomIconPath("Assets/LorvoVo/Icons/HYZW.png") 
                .BuildAndAdd();
        }
        /// 获取机器基础建造成本
        private EntityCostsTpl GetBaseMachineCost()
        {
            // Sets CP 10, T1 maintenance 5, priority 9 and 2 workers, and returns the Builder as
            // an EntityCostsTpl.
            return
                new EntityCostsTpl.Builder()
                .CP(10)
                .MaintenanceT1(5)
                .Priority(9)
                .Workers(2); // Crew to run.
        }
    }
}
