using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// Data-access manager for pcomvaa rows, whose key is NUMENR_XX, or 0 for a null entity.
/// </summary>
public class YearlyDataTownManager : AbstractManager<pcomvaa, uint>, IYearlyDataTownManager
{
    public override uint GetKey(pcomvaa? obj) => obj?.NUMENR_XX ?? 0;
}
