/*
 * Manages cepage records through the generic base manager, using the NUMENR_XX record number as
 * their key.
 */
using Id.Cuverie.Data.Entities.Manager.Base;
using BriroDor.EntityFramework.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Base;

/// <summary>
///     Gestionnaire pour les cépages: cépage.
/// </summary>
public class GrapeManager : AbstractManager<cepage, uint>, IGrapeManager
{
    /// <summary>
    /// Returns 0 when obj is null, otherwise its record number.
    /// </summary>
    public override uint GetKey(cepage? obj) => obj?.NUMENR_XX ?? 0;
}
