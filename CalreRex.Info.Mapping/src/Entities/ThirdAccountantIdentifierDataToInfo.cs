using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Entities
{
    /// <summary>
    /// Maps one accounting identifier of a third party to a ThirdAccountantIdentifierInfo, keyed by
    /// third-party code, third-party type, company and counter.
    /// </summary>
    public class ThirdAccountantIdentifierDataToInfo : AbstractGenericMapper<ptieidt, ThirdAccountantIdentifierInfo>
    {
        #region Méthodes protégées

        /// <summary>
        /// Méthode pour permettre l'implémentation de la transformation
        /// </summary>
        /// <param name="source">Objet source à transformer</param>
        /// <param name="context">Contexte optionnel de transformation (les transformateurs imbriqués
        /// vont utiliser le même contexte)</param>
        /// <returns>Objet transformé</returns>
        protected override ThirdAccountantIdentifierInfo DoTransformation(ptieidt source, IMappingContext context)
        {
            // Counter is an explicit int cast, so a stored value outside int range does not fit;
            // the other columns are copied as stored.
            ThirdAccountantIdentifierInfo oThirdAccountantIdentifierInfo = new ThirdAccountantIdentifierInfo
            {
                ThirdCode = source.CODTIE_TI,
                ThirdType = source.TYPTIE_TI,
                Counter = (int)source.CPTIDT_ID,
                Identifier = source.CODIDT_ID,
                Label = source.LIBELL_ID,
                Company = source.CODSOC_SO,
                BillingModel = source.CODMOD_MF
            };
            // No lookup of the third party, company or billing model is made; they stay as plain
            // codes.
            return oThirdAccountantIdentifierInfo;
        }

        #endregion
    }
}
