/*
 * Copies one gtiersd row, a data code with its code, numeric and text values, into a new
 * ThirdDataInfo; the mapping context is not read.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Mapping;
using Id.Solrinex.Info.Model.Entities;

namespace Id.Solrinex.Info.Mapping.Entities;

public class ThirdDataDataToInfo : AbstractGenericMapper<gtiersd, ThirdDataInfo>
{
    protected override ThirdDataInfo DoTransformation(gtiersd source, IMappingContext? context)
    {
        ThirdDataInfo result = new ThirdDataInfo();
        result.DataCode = source.CODDON_DP;
        result.CodeValue = source.VALCOD_DP;
        result.NumericValue = source.VALNUM_DP;
        result.TextValue = source.VALTXT_DP;
        return result;
    }
}
