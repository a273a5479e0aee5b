/*
 * Writes a ThirdDataInfo into a gtiersd row, either new or taken from an update context, by plain
 * assignment.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Mapping;
using Id.Solrinex.Info.Model.Entities;

namespace Id.Solrinex.Info.Mapping.Entities;

public class ThirdDataInfoToData : AbstractUpdateMapper<ThirdDataInfo, gtiersd>
{
    protected override gtiersd DoTransformation(ThirdDataInfo source, IMappingContext? context)
    {
        gtiersd result = GetResult(context);

        // IsUpdate is not consulted, so on update every column is overwritten from the source and
        // none keeps its stored value.
        result.CODDON_DP = source.DataCode;
        result.VALCOD_DP = source.CodeValue;
        // A null NumericValue is stored as the type's default value.
        result.VALNUM_DP = source.NumericValue.GetValueOrDefault();
        result.VALTXT_DP = source.TextValue;
        return result;
    }
}
