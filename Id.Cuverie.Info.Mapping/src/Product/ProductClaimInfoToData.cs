using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Product;

namespace Id.Cuverie.Info.Mapping.Product
{
    /// <summary>
    /// Maps a claim business object onto a claim record, updating a supplied record in place or
    /// creating one.
    /// </summary>
    public class ProductClaimInfoToData : AbstractGenericMapper<ProductClaimInfo, revend>
    {
        protected override revend DoTransformation(ProductClaimInfo source, IMappingContext context)
        {
            revend target = null;

            if (context is UpdateMappingContext<revend> updateContext)
            {
                target = updateContext.Data;
            }
            else
            {
                // The claim code is only set on creation, so an update never changes the key of an
                // existing record. The control message flag and the order, written as its text form,
                // are only set on creation too: requests cannot carry them, so an update keeps the
                // stored ones.
                target = new revend()
                {
                    CODREV_RV = source.Code,
                    MSGCTL_RV = MappingTools.BoolToString(source.WithControlMessage),
                    ORDRES_XX = source.Order.ToString()
                };
            }

            target.LIBREV_RV = source.Label;
            target.TYPREV_RV = (short)source.ClaimType;
            target.ANNFIN_RV = source.EndYear;
            target.DATFIN_RV = MappingTools.ToDateString(source.EndDate);
            // Casting to short overflows silently for percentages above 32767 outside a checked
            // context.
            target.ECHMIN_RV = (short)source.MinimumPercentage;
            target.ECHMAX_RV = (short)source.MaximumPercentage;
            target.CODRVD_RV = source.WithdrawalClaim;
            target.DOCADM_RV = source.DocadminCode;
            target.CODEXT_XX = source.ExternalCode;
            target.REGREV_RV = source.CisternGrouping;
            target.REVBIO_RV = MappingTools.BoolToString(source.IsBio);

            return target;
        }
    }
}
