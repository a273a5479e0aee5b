/*
 * Maps a ydegres row to a TastingResult field by field. The two record numbers are cast explicitly
 * to long, and every other value, Volume included, is copied unchanged; TastingResultInfoToData
 * handles the opposite direction.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Tasting;

namespace Id.Cuverie.Info.Mapping.Tasting
{
    /// <summary>ydegres -> TastingResult (resultat de profil organoleptique).</summary>
    public class TastingResultDataToInfo : AbstractGenericMapper<ydegres, TastingResult>
    {
        protected override TastingResult DoTransformation(ydegres source, IMappingContext context)
        {
            // The long casts on NUMENR_XX and MAJENR_XX would drop any fractional part if those
            // columns hold non-integer numbers.
            return new TastingResult
            {
                Identifiant = (long)source.NUMENR_XX,
                CodeCuve = source.CODCUV_CU,
                CodeProduit = source.CODPRO_PR,
                Type = source.TYPRES_YD,
                Volume = source.VOLUME_CU,
                CodeCuveOrigine = source.CUVORI_YD,
                CodeProduitOrigine = source.PROORI_YD,
                Annee = source.ANNEEC_XX,
                Periode = source.PERIOD_XX,
                NumeroChrono = source.PERCHR_XX,
                NoteDegustation = source.NOTDEG_YD,
                Commentaire1 = source.COMME1_YD,
                Commentaire2 = source.COMME2_YD,
                Commentaire3 = source.COMME3_YD,
                NumeroMaj = (long)source.MAJENR_XX
            };
        }
    }
}
