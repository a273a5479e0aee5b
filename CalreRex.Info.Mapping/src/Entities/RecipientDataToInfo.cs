/*
 * Builds a RecipientInfo from one ptiersp third-party row. The address and contact columns are
 * first collected into an AddressInfo. Identity and registration columns are then copied onto the
 * recipient, and the address is attached as HomeAddress.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Entities
{
    /// <summary>
    /// Adds no fields; the result depends only on the row passed to the transformation.
    /// </summary>
    public class RecipientDataToInfo : AbstractGenericMapper<ptiersp, RecipientInfo>
    {
        #region Méthodes protégées

        /// <summary>
        /// Méthode pour permettre l'implémentation de la transformation
        /// </summary>
        /// <param name="source">Objet source à transformer</param>
        /// <param name="context">Contexte optionnel de transformation (les transformateurs imbriqués
        /// vont utiliser le même contexte)</param>
        /// <returns>Objet transformé</returns>
        protected override RecipientInfo DoTransformation(ptiersp source, IMappingContext context)
        {
            // Built exactly like the harvester and press addresses, leaving fax out of the
            // address.
            AddressInfo oAddressInfo = new AddressInfo
            {
                Line1 = source.ADRES1_XX,
                Line2 = source.ADRES2_XX,
                Line3 = source.ADRES3_XX,
                PostalCode = source.CODPOS_XX,
                Town = source.NVILLE_XX,
                Email = source.EMAIL1_XX,
                Phone1 = source.TELEP1_XX,
                Phone2 = source.TELEP2_XX,
                Cellphone1 = source.TELPOR_XX
            };
            // Unlike the harvester mapping, only HomeAddress receives the address, and no Evv,
            // CIVC, declaration town or delivery column is read.
            RecipientInfo oRecipientInfo = new RecipientInfo
            {
                EntityCode = source.CODTIE_TI,
                Label = source.NOMTIE_TI,
                ShortLabel = source.NOMRED_TI,
                PostalCode = source.CODPOS_XX,
                Town = source.NVILLE_XX,
                Title = source.CIVILE_XX,
                DateOfBirth = source.DATNAI_TI,
                Phone1 = source.TELEP1_XX,
                Phone2 = source.TELEP2_XX,
                Email = source.EMAIL1_XX,
                Fax = source.TELECO_XX,
                Cellphone = source.TELPOR_XX,
                Siret = source.NSIRET_XX,
                Vat = source.NUMTVA_XX,
                SolrinexCode = source.GRTCOD_XX,
                ExternalCode = source.EXTCOD_XX,
                GfaCode = source.GFACOD_XX,
                HomeAddress = oAddressInfo
            };
            // A new instance is returned on each call.
            return oRecipientInfo;
        }

        #endregion
    }
}
