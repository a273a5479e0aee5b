/*
 * Builds a new ydegres from a TastingResult. Each text field passes through
 * MappingTools.HandleString before it is stored, while Volume is assigned directly. NUMENR_XX and
 * MAJENR_XX are not assigned, so they keep the values a new ydegres starts with.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Tasting;

namespace Id.Cuverie.Info.Mapping.Tasting
{
    /// <summary>TastingResult -> ydegres (mapping reciproque de
    /// <see cref="TastingResultDataToInfo"/>).</summary>
    public class TastingResultInfoToData : AbstractGenericMapper<TastingResult, ydegres>
    {
        protected override ydegres DoTransformation(TastingResult source, IMappingContext context)
        {
            // Unlike WineTankInfoToData, the context is not checked for an existing entity, so
            // every call returns a fresh object regardless of the context passed.
            return new ydegres
            {
                CODCUV_CU = MappingTools.HandleString(source.CodeCuve),
                CODPRO_PR = MappingTools.HandleString(source.CodeProduit),
                TYPRES_YD = MappingTools.HandleString(source.Type),
                VOLUME_CU = source.Volume,
                CUVORI_YD = MappingTools.HandleString(source.CodeCuveOrigine),
                PROORI_YD = MappingTools.HandleString(source.CodeProduitOrigine),
                ANNEEC_XX = MappingTools.HandleString(source.Annee),
                PERIOD_XX = MappingTools.HandleString(source.Periode),
                PERCHR_XX = MappingTools.HandleString(source.NumeroChrono),
                NOTDEG_YD = MappingTools.HandleString(source.NoteDegustation),
                COMME1_YD = MappingTools.HandleString(source.Commentaire1),
                COMME2_YD = MappingTools.HandleString(source.Commentaire2),
                COMME3_YD = MappingTools.HandleString(source.Commentaire3)
            };
        }
    }
}
