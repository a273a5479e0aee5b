/*
 * Maps a sharing mode's business code onto its primary key SharingModePk, carrying the same Code
 * value.
 */
using CalreRex.Data.Entities.Manager.Surfaces;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Surfaces;

/// <summary>
/// BusinessKey
///
/// </summary>
public class SharingModeKey : AbstractCodeBusinessKey<pmexplo> {
    public override IPrimaryKey<pmexplo> ToPrimaryKey() {
        return new SharingModePk { Code = Code };
    }
}
