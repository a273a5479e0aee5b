/*
 * Builds a PressInfo from one ptiersp third-party row, the same source type that the harvester and
 * recipient mappers read. Address columns go into an AddressInfo set on Address. The rest is
 * copied onto the press itself, together with a few press-specific columns and some fixed values.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Entities
{
    /// <summary>
    /// Declares no fields, so repeated conversions share nothing through this class.
    /// </summary>
    public class PressDataToInfo : AbstractGenericMapper<ptiersp, PressInfo>
    {
        #region Méthodes protégées

        /// <summary>
        /// Méthode pour permettre l'implémentation de la transformation
        /// </summary>
        /// <param name="source">Objet source à transformer</param>
        /// <param name="context">Contexte optionnel de transformation (les transformateurs imbriqués
        /// vont utiliser le même contexte)</param>
        /// <returns>Objet transformé</returns>
        protected override PressInfo DoTransformation(ptiersp source, IMappingContext context)
        {
            // Uses the same address layout as the other ptiersp mappers: fax is left out and
            // TELPOR_XX becomes Cellphone1.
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
            // Evv, CivcNumber and DeclarationTown come from the PRE-prefixed press columns rather
            // than from NUMEVV_XX, NOCIVC_XX or CODCOM_CO as in the harvester mapper, so one row
            // converted both ways can give different values. HarvestCorrespondent, ExclusivePress
            // and Vinification are set to constants and ignore the row.
            PressInfo oPressInfo = new PressInfo
            {
                EntityCode = source.CODTIE_TI,
                Label = source.NOMTIE_TI,
                ShortLabel = source.NOMRED_TI,
                Title = source.CIVILE_XX,
                PostalCode = source.CODPOS_XX,
                Town = source.NVILLE_XX,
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
                Evv = source.PREEVV_TI,
                CivcNumber = source.PRECIV_TI, 
                Type = source.PRETYP_TI,
                Address = oAddressInfo, 
                HarvestCorrespondent = "", 
                ExclusivePress = false, 
                Vinification = false, 
                Sector = source.PRESEC_TI, 
                Responsible = source.PRERSP_TI, 
                Category = source.PRECTG_TI,
                DeclarationTown = source.PRECOM_TI
            };
            return oPressInfo;
        }

        #endregion
    }
}
