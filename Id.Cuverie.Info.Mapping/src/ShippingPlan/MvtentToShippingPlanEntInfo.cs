/*
 * Copies the header columns of an mvtent row into a ShippingPlanEntInfo without any conversion.
 * Dates and hours pass through unchanged, and no route lines are built, whereas
 * ShippingPlanToShippingPlanInfo also fills Trajets.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.ShippingPlan;

namespace Id.Cuverie.Info.Mapping.ShippingPlan
{
    /// <summary>mvtent -> ShippingPlanEntInfo.</summary>
    public class MvtentToShippingPlanEntInfo : AbstractGenericMapper<mvtent, ShippingPlanEntInfo>
    {
        protected override ShippingPlanEntInfo DoTransformation(mvtent source, IMappingContext context)
        {
            return new ShippingPlanEntInfo
            {
                Code = source.NUMMVT_MV,
                DateDebut = source.DATENL_PL,
                DateFin = source.DATARR_MV,
                HeureDebut = source.HEUENL_PL,
                HeureFin = source.HEUARR_MV,
                CodeCiterne = source.CODCIT_CI,
                CodeChauffeur = source.CODCHA_CF,
                CodeSite = source.CODSIT_SE,
                NumeroTour = source.NOTOUR_PL
            };
        }
    }
}
