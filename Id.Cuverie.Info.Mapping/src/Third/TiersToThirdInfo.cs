using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Third;

namespace Id.Cuverie.Info.Mapping.Third
{
    /// <summary>tiers -> ThirdInfo.</summary>
    public class TiersToThirdInfo : AbstractGenericMapper<tiers, ThirdInfo>
    {
        /// <summary>
        /// Maps a third party's code, name, press travel time, coordinates and SOLRINEX code.
        /// </summary>
        protected override ThirdInfo DoTransformation(tiers source, IMappingContext context)
        {
            return new ThirdInfo
            {
                Code = source.CODTIE_TI,
                Libelle = source.NOMTIE_TI,
                TempsTrajetPressoir = source.TPSTRJ_TI,
                Latitude = source.TIELAT_TI,
                Longitude = source.TIELON_TI,
                CodeSolrinex = source.GRTCOD_TI
            };
        }
    }
}
