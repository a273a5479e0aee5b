/*
 * Manager contract for gparam rows: list and single lookups by parameter name, typed readers and
 * an identifier generator.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public interface IParameterManager
    : IManager<gparam, uint>
{
    Task<IList<gparam>> GetAllParametres(ILanteNiaDal dal, string param);
    Task<gparam?> GetParametre(ILanteNiaDal dal, string param);
    /// <summary>
    /// The Bool, Int and Double readers take a default: false for Bool, null for Int and Double
    /// when the caller passes none.
    /// </summary>
    Task<string?> ReadStringParameter(ILanteNiaDal dal, string param);
    Task<bool> ReadBoolParameter(ILanteNiaDal dal, string param, bool defaultValue = false);
    Task<int?> ReadIntParameter(ILanteNiaDal dal, string param, int? defaultValue = null);
    Task<double?> ReadDoubleParameter(ILanteNiaDal dal, string param, double? defaultValue = null);
    /// <summary>
    /// Returns decimal rather than an integer type.
    /// </summary>
    Task<decimal> GetNextId(ILanteNiaDal dal, string idName);
}
