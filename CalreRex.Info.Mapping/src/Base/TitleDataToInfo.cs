/*
 * Maps ptabfic rows to TitleInfo with the shared code-table mapping, then sets IsGaec from the
 * CHTXT1_GT text column via MappingTools.StringToBool.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;

public class TitleDataToInfo : AbstractTabficDataToInfo<TitleInfo>
{
    protected override void HandleSpecificFields(ptabfic source, TitleInfo result, IMappingContext context)
    {
        result.IsGaec = MappingTools.StringToBool(source.CHTXT1_GT);
    }
}
