using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Parameters;

/// <summary>
/// Declares async access to general parameters (ppargen) by name and optional year, either as raw
/// rows or as typed values with a fallback.
/// </summary>
public interface IParameterManager : IManager<ppargen, uint>
{
    /// <summary>
    /// GetAllParameters returns every row for a name, while GetParameter returns at most one and
    /// may return null.
    /// </summary>
    Task<IList<ppargen>> GetAllParameters(ILanteNiaDal dal, string param, string? year = null);

    Task<ppargen?> GetParameter(ILanteNiaDal dal, string param, string? year = null);

    /// <summary>
    /// Each typed reader takes a defaultValue, which its name suggests is the fallback.
    /// </summary>
    Task<string?> ReadStringParameter(ILanteNiaDal dal, string param, string? defaultValue = null,
        string? year = null);
    
    /// <summary>
    /// Bool is the only non-nullable reader; its default is false, while int and double default to
    /// null.
    /// </summary>
    Task<bool> ReadBoolParameter(ILanteNiaDal dal, string param, bool defaultValue = false, string? year = null);

    Task<int?> ReadIntParameter(ILanteNiaDal dal, string param, int? defaultValue = default, string? year = null);

    Task<double?> ReadDoubleParameter(ILanteNiaDal dal, string param, double? defaultValue = default, string? year = null);
}
