/*
 * Converts one ptiersc contact row into a new ContactInfo by copying each column onto its
 * property, with no casts, defaults or nested objects; the mapping context is not read.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Entities
{
    /// <summary>
    /// Adds no fields, so each conversion depends only on the row passed in.
    /// </summary>
    public class ContactDataToInfo : AbstractGenericMapper<ptiersc, ContactInfo>
    {
        #region Méthodes protégées

        /// <summary>
        /// Méthode pour permettre l'implémentation de la transformation
        /// </summary>
        /// <param name="source">Objet source à transformer</param>
        /// <param name="context">Contexte optionnel de transformation (les transformateurs imbriqués
        /// vont utiliser le même contexte)</param>
        /// <returns>Objet transformé</returns>
        protected override ContactInfo DoTransformation(ptiersc source, IMappingContext context)
        {
            // Order takes ORDRES_XX without a cast, unlike the company mapper, which casts its
            // ORDRES_XX to long.
            ContactInfo oContactInfo = new ContactInfo
            {
                Identifier = source.NUMCNT_TI,
                Title = source.CIVILE_XX,
                Name = source.NOMPRE_TI,
                Function = source.FONCTI_TI,
                Service = source.SERVIC_TI,
                Phone1 = source.TELEP1_XX,
                Phone2 = source.TELEP2_XX,
                Email = source.EMAIL1_XX,
                Fax = source.TELECO_XX,
                Cellphone = source.TELPOR_XX,
                WithPhoto = source.APHOTO_XX,
                PhotoFile = source.NPHOTO_XX,
                GaecMember = source.MBGAEC_TI,
                ActiveData = source.ACTIVE_XX,
                Order = source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX
            };
            // The caller receives a fresh instance on every call.
            return oContactInfo;
        }

        #endregion
    }
}
