/*
 * Converts a pbpcrqu row into a WeighingPaletteQualityInfo: one quality criterion code and its
 * value for a palette.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Harvest
{
    public class WeighingPaletteQualityDataToInfo : AbstractGenericMapper<pbpcrqu, WeighingPaletteQualityInfo>
    {
        protected override WeighingPaletteQualityInfo DoTransformation(pbpcrqu source, IMappingContext context)
        {
            return new WeighingPaletteQualityInfo()
            {
                Criterion = source.CODCRQ_CQ,
                Value = source.VALCRQ_BP
            };
        }
    }
}
