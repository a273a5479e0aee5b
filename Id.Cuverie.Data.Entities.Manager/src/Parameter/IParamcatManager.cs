using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Parameter
{
    /// <summary>
    /// Manager for parameter rows.
    /// </summary>
    public interface IParamcatManager : IManager<paramcat, uint>
    {
        /// <summary>
        /// Get a parameter
        /// </summary>
        /// <param name="param">Parameter type</param>
        /// <param name="index">Parameter index</param>
        Task<paramcat> GetParam(ILanteNiaDal dal, string param, string index = "01");

        /// <summary>
        /// Get a counter handler
        /// </summary>
        ICounterHandler GetCounterHandler();
    }
}
