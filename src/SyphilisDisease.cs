/*
 * Defines a disease prototype type and adds one instance of it to the prototype database under the
 * fixed id SyphilisId. Its name and description strings are made by Proto.CreateStr from that id.
 * SyphilisDiseaseTrigger ties the IDiseaseTrigger contract to such a prototype.
 */
using Mafi.Core.Mods;
using Mafi.Core.Population;
using Mafi.Core.Prototypes;

namespace ComprehensiveFactoryMod
{
    /// 梅毒疾病数据
    public class SyphilisDiseaseData : IModData
    {
        /// 梅毒疾病原型ID
        public static readonly Proto.ID SyphilisId = new Proto.ID("Syphilis");

        /// 注册梅毒疾病原型
        /// @param registrator 原型注册器
        public void RegisterData(ProtoRegistrator registrator)
        {
            // Adding the same id to the database twice is not guarded here, so RegisterData is
            // meant to run once per registrator.
            registrator.PrototypesDb.Add(new SyphilisDiseaseProto(SyphilisId,
                Proto.CreateStr(SyphilisId, "梅毒", "通过不安全的性行为传播的疾病，青霉素G可以治疗。")));
        }
    }

    /// 梅毒疾病原型
    public class SyphilisDiseaseProto : DiseaseProto
    {
        public SyphilisDiseaseProto(ID id, Str strings) : base(id, strings)
        {
        }
    }

    /// 疾病触发器
    public interface IDiseaseTrigger
    {
        /// 触发的疾病
        DiseaseProto Disease { get; }
    }

    /// 梅毒触发器
    public class SyphilisDiseaseTrigger : IDiseaseTrigger
    {
        public DiseaseProto Disease { get; }

        /// <summary>
        /// The constructor accepts only a SyphilisDiseaseProto, while the Disease property exposes
        /// it as the base DiseaseProto.
        /// </summary>
        public SyphilisDiseaseTrigger(SyphilisDiseaseProto disease)
        {
            Disease = disease;
        }
    }
}
