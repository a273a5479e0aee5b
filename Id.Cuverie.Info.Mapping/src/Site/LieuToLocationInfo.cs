/*
 * Copies a lieu row into a LocationInfo, converting only ACTIVE_XX with MappingTools.StringToBool.
 * Ordre is read from ORDRES_LI, whereas SampleGroupDataToInfo and UserDataToInfo read ORDRES_XX.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Site;

namespace Id.Cuverie.Info.Mapping.Site
{
    /// <summary>lieu -> LocationInfo.</summary>
    public class LieuToLocationInfo : AbstractGenericMapper<lieu, LocationInfo>
    {
        protected override LocationInfo DoTransformation(lieu source, IMappingContext context)
        {
            return new LocationInfo
            {
                Code = source.CODLIE_LI,
                Libelle = source.LIBLIE_LI,
                CodeSite = source.CODSIT_SE,
                DonneeActive = MappingTools.StringToBool(source.ACTIVE_XX),
                Ordre = source.ORDRES_LI
            };
        }
    }
}
