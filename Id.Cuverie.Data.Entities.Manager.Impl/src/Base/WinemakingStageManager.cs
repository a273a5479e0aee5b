/*
 * Manages stade records through the generic base manager, using the NUMENR_XX record number as
 * their key.
 */
using BriroDor.EntityFramework.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Cuverie.Data.Entities.Manager.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Base;

/// <summary>
///     Gestionnaire pour les stades: stade.
/// </summary>
public class WinemakingStageManager : AbstractManager<stade, uint>, IWinemakingStageManager
{
    /// <summary>
    /// A null stade maps to key 0; otherwise its NUMENR_XX is returned.
    /// </summary>
    public override uint GetKey(stade? obj) => obj?.NUMENR_XX ?? 0;
}
