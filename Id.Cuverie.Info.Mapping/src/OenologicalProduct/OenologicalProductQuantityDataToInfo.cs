/*
 * Turns one OenologicalProductQuantity row into an OenologicalProductQuantityInfo giving a product
 * batch's real quantity at a site and location.
 */
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct;
using Id.Cuverie.Model.OenologicalProduct;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.OenologicalProduct
{
    /// <summary>Convertit un élément de quantité de produit oenologique Data en Info.</summary>
    public class OenologicalProductQuantityDataToInfo : AbstractGenericMapper<OenologicalProductQuantity, OenologicalProductQuantityInfo>
    {
        protected override OenologicalProductQuantityInfo DoTransformation ( OenologicalProductQuantity source, IMappingContext context )
        {
            // Only the expiration date and the active flag are decoded with MappingTools. The unit
            // comes from POUNIS_PR and the quantity from QTREEL_ME, both assigned without
            // conversion, and no creation or input dates are carried.
            return new OenologicalProductQuantityInfo
            {
                Product = source.CODPRO_PR,
                Vendor = source.CODTIE_TI,
                ExpirationDate = MappingTools.StringToDate ( source.DATLIM_PO ),
                Active = MappingTools.StringToBool ( source.LOTACT_PO ),
                BatchNumber = source.NUMLOT_PO,
                Location = source.CODLIE_LI,
                Site = source.CODSIT_SE,
                Unit=source.POUNIS_PR,
                RealQuantity = source.QTREEL_ME
            };
        }
    }
}
