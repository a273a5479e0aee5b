using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Commitments;
using Id.Common.Mapping;
namespace CalreRex.Info.Mapping.Commitments
{
    /// <summary>
    /// Classe de mapping des données règle d'engagement en informations INFO règle d'engagement.
    /// </summary>
    public class CommitmentRuleDataToInfo : AbstractGenericMapper<prglene, CommitmentRuleInfo>
    {
        /// <summary>
        /// Applique la transformation en priorisant les appels aux méthodes <see cref="AbstractMapper._Handle(object, Type, Type)"/>, <see cref="AbstractMapper._HandleCollection(object, Type, Type)"/>, <see cref="AbstractMapper._HandleDictionary(object, Type, Type)"/>.
        /// </summary>
        /// <param name="source">Variable source à convertir.</param>
        /// <param name="context">Contexte de transformation.</param>
        /// <returns>Le résultat de la transformation.</returns>
        protected override CommitmentRuleInfo DoTransformation(prglene source, IMappingContext context) => new()
        {
            Code = source.CODRGL_RL,
            Label = source.LIBRGL_RL,
            ShortLabel = source.LIBRED_RL,
            BillingCompany = source.SOCFAC_XX,
            CenterCode = source.CODCEN_CN,
            ActiveData = source.ACTIVE_XX,
            Order = source.ORDRES_XX,
            CreationTrace = source.QCREAT_XX,
            ModificationTrace = source.QMODIF_XX
        };
    }
}
