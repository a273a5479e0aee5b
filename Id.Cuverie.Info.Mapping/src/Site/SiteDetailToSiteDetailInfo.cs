/*
 * Builds a SiteDetailInfo from a SiteDetail. Code, label and third-party code come from
 * source.Site, and the postal code and town come from source.Tiers when it is present.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Model.Site;

namespace Id.Cuverie.Info.Mapping.Site
{
    /// <summary>SiteDetail -> SiteDetailInfo.</summary>
    public class SiteDetailToSiteDetailInfo : AbstractGenericMapper<SiteDetail, SiteDetailInfo>
    {
        protected override SiteDetailInfo DoTransformation(SiteDetail source, IMappingContext context)
        {
            SiteDetailInfo info = new SiteDetailInfo()
            {
                Code = source.Site.CODSIT_SE,
                Libelle = source.Site.LIBSIT_SE,
                CodeTiers = source.Site.CODTIE_TI,
                CodePostal = "",
                Ville = ""
            };
            // Without Tiers, both fields keep their empty-string defaults instead of null.
            // source.Site is dereferenced above without a null check.
            if (source.Tiers != null)
            {
                info.CodePostal = source.Tiers.CODPOS_TI;
                info.Ville = source.Tiers.NVILLE_TI;
            }

            return info;
        }
    }
}
