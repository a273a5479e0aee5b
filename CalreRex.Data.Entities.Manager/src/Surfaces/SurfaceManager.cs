/*
 * Declares async surface reads over psurfac: surfaces for thirds and a year, and sum-ups for a
 * year.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Surfaces;

public enum SurfaceLineType
{
    Metayer,
    Bailleur
}

public interface ISurfaceManager : IManager<psurfac, uint>
{
    Task<IList<Surface>> GetSurfaces(ILanteNiaDal dal, IList<string> third, string year);

    /// <summary>
    /// company and harvesters default to null.
    /// </summary>
    Task<IList<SurfaceSumUp>> GetSumUps(ILanteNiaDal dal, string year, string? company = null, IList<string>? harvesters = null);
}
