using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    /// <summary>
    /// Contrat applicatif pour les analyses cuverie ("anacuve").
    /// </summary>
    public interface ITankSampleManager : IManager<anacuve, uint>
    {
        /// <summary>
        /// Returns a list because one tank code can match several sample rows.
        /// </summary>
        Task<IList<anacuve>> GetByTankCode(ILanteNiaDal dal, string tankCode);
    }
}
