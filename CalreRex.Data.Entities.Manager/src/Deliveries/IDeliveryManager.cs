using System.Collections.Generic;
using BriroDor.Base;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;

namespace CalreRex.Data.Entities.Manager.Deliveries
{
    /// <summary>
    /// Interface pour lire et modifier des apports <see cref="papport"/>
    /// </summary>
    public interface IDeliveryManager : IManager<papport, uint>
    {
        /// <summary>
        /// Charge les apports à partir des critères passés en paramètre
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="year">code campagne</param>
        /// <param name="thirds">codes apporteur</param>
        /// <returns>les apports correspondant aux critères données en paramètre</returns>
        Task<IList<Delivery>> GetDeliveries(ILanteNiaDal dal, string year, IList<string> thirds);
        /// <summary>
        /// Returns the stock state, optionally narrowed by the find options. When withNulStock is
        /// false, which is the default, rows with zero stock are left out; set it to true to keep
        /// them.
        /// </summary>
        Task<IList<DeliveryStock>> GetStockState(ILanteNiaDal dal, FindOptions options = null, bool withNulStock = false);
    }
}
