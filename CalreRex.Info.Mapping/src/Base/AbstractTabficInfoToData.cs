/*
 * Writes an info object of type T into a ptabfic row: either the row carried by an
 * UpdateMappingContext or a new one. A new row gets its code, the table type passed to the
 * constructor and a creation trace, and an update leaves those as stored. Labels, active flag,
 * order and a fresh modification trace are set on both paths, then HandleSpecificFields writes
 * subclass columns last.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Common.Tools.Common;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;
using Id.Common.Tools;

public abstract class AbstractTabficInfoToData<T> : AbstractGenericMapper<T, ptabfic>
where T : AbstractTabficInfo, new()
{
    /// <summary>
    /// Written to CODTAB_GT on new rows only; TitleInfoToData passes "CIVILE".
    /// </summary>
    private readonly string dataType;

    public AbstractTabficInfoToData(string dataType)
    {
        this.dataType = dataType;
    }

    protected override ptabfic DoTransformation(T source, IMappingContext context)
    {
        ptabfic data;

        if (context is UpdateMappingContext<ptabfic> updateMappingContext)
        {
            data = updateMappingContext.Data;
        }
        else
        {
            data = new ptabfic()
            {
                CODDON_GT = source.Code,
                CODTAB_GT = this.dataType,
                QCREAT_XX = Utils.GetTrace(),
            };
        }

        data.LIBDON_GT = MappingTools.HandleString(source.Label);
        data.LIBRED_GT = MappingTools.HandleString(source.ShortLabel);
        data.ACTIVE_XX = source.ActiveData;
        data.ORDRES_XX = source.Order;
        data.QMODIF_XX = Utils.GetTrace();

        this.HandleSpecificFields(source, data, context);

        return data;
    }

    protected virtual void HandleSpecificFields(T source, ptabfic result, IMappingContext context)
    {
        // Nothing more to map
    }
}
