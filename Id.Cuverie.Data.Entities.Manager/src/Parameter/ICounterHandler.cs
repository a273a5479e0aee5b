using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Parameter
{
    /// <summary>
    /// Hands out the next number of each counter type for a given year.
    /// </summary>
    public interface ICounterHandler
    {
        /// <summary>
        /// Get next movement number
        /// </summary>
        /// <param name="dal">Sql connection handler</param>
        /// <param name="type">type of movement search</param>
        /// <param name="year">Year of movement</param>
        Task<string> GetNextMovement(ILanteNiaDal dal, string type, string year);

        /// <summary>
        /// Get next sample number
        /// </summary>
        Task<string> GetNextNumech(ILanteNiaDal dal, string type, string year);

        /// <summary>
        /// Get next numinv (inventaire number)
        /// </summary>
        Task<string> GetNextNuminv(ILanteNiaDal dal, string type, string year);
    }
}
