/*
 * Builds a HarvesterInfo from one ptiersp third-party row. An AddressInfo is filled first from the
 * address, email and phone columns. The harvester is then filled from identity, registration and
 * delivery columns and receives that address twice. Because of this, the postal code, town, phones
 * and email appear both on the harvester itself and inside its address.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Entities
{
    public class HarvesterDataToInfo : AbstractGenericMapper<ptiersp, HarvesterInfo>
    {
        #region Méthodes protégées

        /// <summary>
        /// Méthode pour permettre l'implémentation de la transformation
        /// </summary>
        /// <param name="source">Objet source à transformer</param>
        /// <param name="context">Contexte optionnel de transformation (les transformateurs imbriqués
        /// vont utiliser le même contexte)</param>
        /// <returns>Objet transformé</returns>
        protected override HarvesterInfo DoTransformation(ptiersp source, IMappingContext context)
        {
            // Fax (TELECO_XX) is not carried into the address; only the mobile number goes to
            // Cellphone1.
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
            // HomeAddress and BillingAddress are both given oAddressInfo, so they start from the
            // same column values; this mapping reads no separate billing columns.
            HarvesterInfo oCustomerInfo = new HarvesterInfo
            {
                EntityCode = source.CODTIE_TI,
                Label = source.NOMTIE_TI,
                ShortLabel = source.NOMRED_TI,
                PostalCode = source.CODPOS_XX,
                Town = source.NVILLE_XX,
                CivcNumber = source.NOCIVC_XX,
                DateOfBirth = source.DATNAI_TI,
                Phone1 = source.TELEP1_XX,
                Phone2 = source.TELEP2_XX,
                Email = source.EMAIL1_XX,
                Fax = source.TELECO_XX,
                Cellphone = source.TELPOR_XX,
                HomeAddress = oAddressInfo,
                BillingAddress = oAddressInfo, 
                DeliveryFamily = source.FAMLIV_TI,
                DeliveryType = source.TYPLIV_TI,
                DeclarationTown = source.CODCOM_CO,
                Title = source.CIVILE_XX,
                Vat = source.NUMTVA_XX,
                SolrinexCode = source.GRTCOD_XX,
                ExternalCode = source.EXTCOD_XX,
                GfaCode = source.GFACOD_XX,
                Siret = source.NSIRET_XX,
                Evv = source.NUMEVV_XX
            };
            // The context argument plays no part in the result.
            return oCustomerInfo;
        }

        #endregion
    }
}
