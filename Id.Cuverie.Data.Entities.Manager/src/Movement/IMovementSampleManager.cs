using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    /// <summary>
    /// Manager for movement sample rows.
    /// </summary>
    public interface IMovementSampleManager : IManager<mvtana, uint>
    {
        /// <summary>
        /// Get 
        /// </summary>
        /// <param name="dal">Sql connection handler</param>
        /// <param name="tankCode">tank code</param>
        /// <param name="dateAndTimeLimit">Date and time limit in string</param>
        Task<IList<MovementSampleAndDetail>> GetByTankCode(ILanteNiaDal dal, string tankCode, string dateAndTimeLimit = "");


        /// <summary>
        /// get movement sample by movement, operation countery and code ana
        /// </summary>
        /// <param name="dal">The SQL connection handler</param>
        /// <param name="nummvt">number of movement</param>
        /// <param name="numope">number of operation</param>
        /// <param name="codana">Code analysis</param>
        /// <returns>A movement selected by movement, operation counter and sample code</returns>
        Task<mvtana> GetByMouvCptCodana(ILanteNiaDal dal, string nummvt, string numope, string codana);

        /// <summary>
        /// Get by number movement and operation
        /// </summary>
        Task<mvtana> GetByMouvCptWithVal(ILanteNiaDal dal, string nummvt, string numope);

        /// <summary>
        /// get by number movement, operation and sample code
        /// </summary>
        Task<mvtana> GetByMouvCptCodanaWithVal(ILanteNiaDal dal, string nummvt, string numope, string codana);
    }
}
