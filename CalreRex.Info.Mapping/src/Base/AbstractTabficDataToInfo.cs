/*
 * Reads a ptabfic row into a new info object of type T. It copies the code, both labels, the
 * active flag, the order and both traces. It then hands the row and the result to
 * HandleSpecificFields so a subclass can fill its own columns.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;
using Id.Common.Tools;

public abstract class AbstractTabficDataToInfo<T> : AbstractGenericMapper<ptabfic, T> where T : AbstractTabficInfo, new()
{
    protected override T DoTransformation(ptabfic source, IMappingContext context)
    {
        var result = new T
        {
            Code = source.CODDON_GT,
            Label = source.LIBDON_GT,
            ShortLabel = source.LIBRED_GT,
            ActiveData = source.ACTIVE_XX,
            Order = source.ORDRES_XX,
            CreationTrace = source.QCREAT_XX,
            ModificationTrace = source.QMODIF_XX,
        };

        // Runs after the common fields are set, so an override can read them and may overwrite
        // them.
        HandleSpecificFields(source, result, context);

        return result;
    }

    /// <summary>
    /// Empty hook here; TitleDataToInfo overrides it to read CHTXT1_GT.
    /// </summary>
    protected virtual void HandleSpecificFields(ptabfic source, T result, IMappingContext context)
    {
        // Nothing more to map
    }
}
