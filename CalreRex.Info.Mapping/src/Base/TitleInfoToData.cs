/*
 * Writes TitleInfo into ptabfic rows of table type "CIVILE", and after the shared fields stores
 * IsGaec in CHTXT1_GT through MappingTools.BoolToString.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;

public class TitleInfoToData : AbstractTabficInfoToData<TitleInfo>
{
    public TitleInfoToData()
        : base("CIVILE")
    {
        // Empty
    }

    protected override void HandleSpecificFields(TitleInfo source, ptabfic result, IMappingContext context)
    {
        result.CHTXT1_GT = MappingTools.BoolToString(source.IsGaec);
    }
}
