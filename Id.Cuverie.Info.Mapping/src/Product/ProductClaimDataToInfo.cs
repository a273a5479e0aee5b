/*
 * Builds a ProductClaimInfo from a revend record. Numeric columns are cast: the claim type to the
 * ClaimType enum, and the minimum and maximum percentages to ushort. The end date text and the two
 * flags go through MappingTools. ProductClaimInfoToData writes the same columns back with the
 * opposite casts.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Product;

namespace Id.Cuverie.Info.Mapping.Product
{
    public class ProductClaimDataToInfo : AbstractGenericMapper<revend, ProductClaimInfo>
    {
        /// <summary>
        /// A negative ECHMIN_RV or ECHMAX_RV wraps when cast to ushort, so -1 becomes 65535. The
        /// enum cast does no check, and an order text that is not an integer, such as letters,
        /// makes int.Parse throw.
        /// </summary>
        protected override ProductClaimInfo DoTransformation(revend source, IMappingContext context)
        {
            // Order is stored as text, as the reverse mapper writes it; empty text reads as zero.
            return new ProductClaimInfo
            {
                Code = source.CODREV_RV,
                Label = source.LIBREV_RV,
                ClaimType = (ClaimType)source.TYPREV_RV,
                EndYear = source.ANNFIN_RV,
                EndDate = MappingTools.StringToDateOnly(source.DATFIN_RV),
                MinimumPercentage = (ushort)source.ECHMIN_RV,
                MaximumPercentage = (ushort)source.ECHMAX_RV,
                WithdrawalClaim = source.CODRVD_RV,
                DocadminCode = source.DOCADM_RV,
                ExternalCode = source.CODEXT_XX,
                WithControlMessage = MappingTools.StringToBool(source.MSGCTL_RV),
                CisternGrouping = source.REGREV_RV,
                IsBio = MappingTools.StringToBool(source.REVBIO_RV),
                Order = string.IsNullOrEmpty(source.ORDRES_XX) ? 0 : int.Parse(source.ORDRES_XX)
            };
        }
    }
}
