using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Base
{
    /// <summary>
    /// Interface pour lire et modifier des rapports de fusion <see cref="petaent"/>
    /// </summary>
    public interface IFusionReportManager : IManager<petaent, uint>
    {
        /// <summary>
        /// requête sur tous les rapports de fusion
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="options">critères de recherche</param>
        /// <returns>les rapports de fusion</returns>
        Task<IList<FusionReportData>> GetReports(ILanteNiaDal dal,FindOptions options);
    }
}
