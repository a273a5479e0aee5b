using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Common.Query;
using CalreRex.Data.Base.Model;

namespace CalreRex.Data.Entities.Manager.Entities
{
    /// <summary>
    /// Interface pour lire et modifier des identifiants comptables de tiers <see cref="ptieidt"/>
    /// </summary>
    public interface IThirdAccountIdentifierManager : IManager<ptieidt, uint>
    {
        /// <summary>
        /// Returns all account identifiers the user is allowed to see.
        /// </summary>
        Task<IList<ptieidt>> GetAll(ILanteNiaDal dal, UserContext context);
        /// <summary>
        /// Same as the overload above, narrowed by the filter, paging and sort options.
        /// </summary>
        Task<IList<ptieidt>> GetAll(ILanteNiaDal dal, FindOptions options, UserContext context);
    }
}
