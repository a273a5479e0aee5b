/*
 * Declares the claim duty contract over pdrrevd: ClaimTrackingMode flags select how duties are
 * tracked, and GetDuties takes optional ventilation and surface filters.
 */
using System;
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Duty;

/// <summary>
/// Each value is a distinct power of two, so modes combine bitwise: Harvester | Vintage is 1 + 4 =
/// 5, and HasFlag(Vintage) on it is true.
/// </summary>
[Flags]
public enum ClaimTrackingMode
{
    None = 0,
    Harvester = 1,
    SurfaceId = 2,
    Vintage = 4,
    GrapeVariety = 8,
    /// <summary>
    /// The five column sets of a claim duty (DROITXX_n_XX, NBDROISX_n, EXEM1_Dn).
    /// </summary>
    Mode1 = 16,
    Mode2 = 32,
    Mode3 = 64,
    Mode4 = 128,
    Mode5 = 256
}

public interface IClaimDutiesManager : IManager<pdrrevd, uint>
{
    /// <summary>
    /// Both FindOptions default to null, so GetDuties(dal, mode) is a valid call.
    /// </summary>
    Task<IList<ClaimDuties>> GetDuties(ILanteNiaDal dal, ClaimTrackingMode mode, FindOptions? ventilationOptions = null,
        FindOptions? surfaceOptions = null);
}
