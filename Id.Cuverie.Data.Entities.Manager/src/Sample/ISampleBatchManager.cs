using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    /// <summary>
    /// Manager for sample batch rows.
    /// </summary>
    public interface ISampleBatchManager : IManager<anaelot, uint>
    {
        /// <summary>
        /// Get the batches by Liblot field
        /// </summary>
        /// <param name="dal">SQL connection handler</param>
        /// <param name="liblot">Liblot</param>
        Task<anaelot> GetByLiblot(ILanteNiaDal dal, string liblot);
    }
}
