using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    public interface ISampleDetailManager : IManager<anaechd, uint>
    {
        /// <summary>
        /// Reads one detail by sample number and analysis number.
        /// </summary>
        Task<anaechd> GetByNumEchAndNumAna(ILanteNiaDal dal, string numech, string numana);
        Task<IList<anaechd>> GetByTankCode(ILanteNiaDal dal, string tankCode);
        Task<IList<anaechd>> GetByNumEch(ILanteNiaDal dal, string numEch);
        Task<IList<anaechd>> GetByNumEchAndCodAna(ILanteNiaDal dal, string numEch, string codAna);

        /// <summary>
        /// Get all 
        /// </summary>
        /// <param name="dal">ILanteNiaDal</param>
        /// <param name="numech">Numech</param>
        Task<IList<anaechd>> GetAllByNumEch(ILanteNiaDal dal, string numech);

        /// <summary>
        /// Get the max numana
        /// </summary>
        /// <param name="dal">Sql connection handler</param>
        /// <param name="numEch">numech</param>
        Task<string> GetNextNumanaByNumEch(ILanteNiaDal dal, string numEch);
    }
}
