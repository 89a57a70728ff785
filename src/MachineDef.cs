/*
 * Registers two machine prototypes, the comprehensive assembler and the discharger, through the
 * registrator's MachineProtoBuilder. Each fluent chain sets the name and id, a description, a
 * cost, a power draw, a layout, a toolbar category, a prefab and an icon. Its closing BuildAndAdd
 * call then creates the prototype and adds it. Both machines take their cost from GetMachineCost.
 * Each layout is passed as row strings for the registrator's layout parser to read. The research
 * node in ResearchDt unlocks the assembler by the same FactoryLIDs id used here.
 */
using Mafi;
using Mafi.Core.Mods;
using Mafi.Core.Prototypes;
using Mafi.Base;

namespace ComprehensiveFactoryMod
{
    /// <summary>
    /// Its only entry point is RegisterData from IModData, which the mod's registration step calls
    /// with the shared ProtoRegistrator.
    /// </summary>
    internal class MachineDef : IModData
    {
        /// 注册综合组装机和放电机
        /// @param registrator 原型注册器
        public void RegisterData(ProtoRegistrator registrator)
        {
            // 综合组装机：输入口H、F，输出口V、W、X、Y、Z
            registrator.MachineProtoBuilder.Start("综合组装机",
                    FactoryLIDs.Machines.ComprehensiveAssembler,
                    "name of a machine")
                .Description("可以用简单原料组装多种产品的综合组装机", "综合工厂产线的核心机器")
                .SetCost(GetMachineCost())
                .SetElectricityConsumption(500.Kw())
                .SetLayout(
                    "H#>[4][4][4][4]>#V",
                    "F@>[4][4][4][4]>#W",
                    "   [4][4][4][4]>#X",
                    "   [4][4][4][4]>@Y",
                    "   [4][4][4][4]>@Z"
                ) // 机器布局(H和F是输入口，V到Z是输出口)
                .SetCategories(Ids.ToolbarCategories.Production_General)
                .SetPrefabPath("Assets/Base/Machines/Assembler/AssemblyElectrified.prefab")
                .SetCustomIconPath("Assets/LorvoVo/Icons/ZHZZJ.png")
                .BuildAndAdd();

            // 放电机：电池组放电为旧电池组和KW/h
            registrator.MachineProtoBuilder.Start("放电机",
                    FactoryLIDs.Machines.jdc,
                    "name of a machine")
                .Description("把电池组放电为旧电池组和KW/h", "配套电动车辆的放电设备")
                .SetCost(GetMachineCost())
                .SetElectricityConsumption(100.Kw())
                .SetLayout(
                    "A#>[3][3][3]>#W",
                    "   [3][3][3]>#X"
                ) // 机器布局(A是输入口，W和X是输出口)
                .SetCategories(Ids.ToolbarCategories.Production_General)
                .SetPrefabPath("Assets/Base/Machines/Assembler/AssemblyManual.prefab")
                .SetCustomIconPath("Assets/LorvoVo/Icons/JDC.png")
                .BuildAndAdd();
        }

        /// 获取机器建造成本
        private EntityCostsTpl GetMachineCost()
        {
            // The chain ends as an EntityCostsTpl.Builder, and the return type turns it into an
            // EntityCostsTpl through the builder's implicit conversion. A fresh builder is made on
            // every call, so each machine gets its own template object.
            return
                new EntityCostsTpl.Builder()
                .CP(20)
                .MaintenanceT1(5)
                .Priority(9)
                .Workers(2);
        }
    }
}
