using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Commitments;
using Id.Common.Mapping;
namespace CalreRex.Info.Mapping.Commitments
{
    /// <summary>
    /// Classe de mapping des données détail d'une règle d'engagement en informations INFO détail d'une règle d'engagement.
    /// </summary>
    public class CommitmentRuleDetailsDataToInfo : AbstractGenericMapper<prglend, CommitmentRuleDetailsInfo>
    {
        /// <summary>
        /// Applique la transformation en priorisant les appels aux méthodes <see cref="AbstractMapper._Handle(object, Type, Type)"/>, <see cref="AbstractMapper._HandleCollection(object, Type, Type)"/>, <see cref="AbstractMapper._HandleDictionary(object, Type, Type)"/>.
        /// </summary>
        /// <param name="source">Variable source à convertir.</param>
        /// <param name="context">Contexte de transformation.</param>
        /// <returns>Le résultat de la transformation.</returns>
        protected override CommitmentRuleDetailsInfo DoTransformation(prglend source, IMappingContext context) => new()
        {
            Code = source.CODRGL_RL,
            Percentage = source.POURCE_RL,
            Recipient = source.DESTIN_XX,
            RecipientRounded = source.CPTARR_RL,
            Year = source.ANNEEV_XX
        };
    }
}
