/*
 * Copies one anacuve row into a new TankSampleInfo. Four values pass through unchanged, and the
 * analysis date is converted by MappingTools.StringToDate.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Sample;

namespace Id.Cuverie.Info.Mapping.Sample
{
    /// <summary>anacuve -> TankSampleInfo.</summary>
    public class AnacuveToTankSampleInfo : AbstractGenericMapper<anacuve, TankSampleInfo>
    {
        protected override TankSampleInfo DoTransformation(anacuve source, IMappingContext context)
        {
            // The context argument is not read, so the result depends only on the source row; null
            // columns copied directly stay null.
            return new TankSampleInfo
            {
                TankCode = source.CODCUV_CU,
                CodAna = source.CODANA_AT,
                NumEch = source.NUMECH_AE,
                DatAna = MappingTools.StringToDate(source.DATANA_AD),
                SampleValue = source.VALANA_AD
            };
        }
    }
}
