/*
 * Limits the shared ptabfic-to-info mapping to info types derived from AbstractCustomDataInfo, and
 * adds no mapping of its own.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;
using Id.Common.Tools;

public abstract class AbstractCustomDataDataToInfo<T> : AbstractTabficDataToInfo<T>
where T : AbstractCustomDataInfo, new()
{
    // Empty
}
