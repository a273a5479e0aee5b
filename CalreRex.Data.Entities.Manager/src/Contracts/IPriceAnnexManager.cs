using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Common.Query;

namespace CalreRex.Data.Entities.Manager.Contracts
{
    /// <summary>
    /// Interface pour lire et modifier des contrats <see cref="panxent"/>
    /// </summary>
    public interface IPriceAnnexManager : IManager<panxent, uint>
    {
        /// <summary>
        /// Returns the price annexes of one year that match the search, paging and sort options.
        /// </summary>
        Task<IList<PriceAnnex>> GetAppendices(ILanteNiaDal dal, string year, FindOptions options);
    }
}
