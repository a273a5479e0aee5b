using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// Manager for <see cref="pcompro">Grape Variety Town Complementary (Medoc) Infos</see>.
/// </summary>
public class GrapeVarietyTownDataManager : AbstractManager<pcompro, uint>, IGrapeVarietyTownDataManager
{
    #region AbstractManager<,> implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(pcompro? obj)
    {
        // A null record yields key 0 rather than throwing.
        return obj?.NUMENR_XX ?? 0;
    }

    #endregion ...
}
