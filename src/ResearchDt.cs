/*
 * Adds a single research node that unlocks the machine registered under
 * FactoryLIDs.Machines.ComprehensiveAssembler, the same id MachineDef builds.
 */
using Mafi.Core.Mods;

namespace ComprehensiveFactoryMod
{
    internal class ResearchDt : IModData
    {
        /// 注册综合组装研究
        /// @param registrator 原型注册器
        public void RegisterData(ProtoRegistrator registrator)
        {
            registrator.ResearchNodeProtoBuilder
                .Start("综合组装研究", FactoryLIDs.Research.ComprehensiveAssemblyResearch)
                .Description("解锁综合组装机，用简单原料组装多种产品")
                .AddProtoToUnlock(FactoryLIDs.Machines.ComprehensiveAssembler)
                .BuildAndAdd();
        }
    }
}
