using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Service.Base;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Base
{
    /// <summary>
    /// Services to manage custom data information
    /// </summary>
    /// <typeparam name="T">The custom info type</typeparam>
    public abstract class AbstractCustomDataServices<T> : ControllerBase, ICustomDataServices<T> where T : class
    {
        /// <summary>
        /// Set once by the constructor and used for every read made by subclasses.
        /// </summary>
        private IDalApports dal;

        /// <summary>
        /// Finds and returns custom data information for the given identifier
        /// </summary>
        /// <param name="idx">Information index</param>
        /// <param name="id">The information code</param>
        /// <returns>The found informations</returns>
        public abstract Task<T> Get(string idx, string id);

        /// <summary>
        /// Finds and returns all custom data informations for the given index
        /// </summary>
        /// <param name="idx">The index</param>
        /// <param name="withInactive">True if inactive entities must be found too</param>
        /// <returns>Found entities</returns>
        public abstract Task<IList<T>> GetAll(string idx, bool withInactive = true);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dal">Identifier applications' DAL</param>
        protected AbstractCustomDataServices(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Retrieves a single custom data information
        /// </summary>
        /// <param name="idx">Information index</param>
        /// <param name="id">The information code</param>
        /// <returns>The found informations</returns>
        protected async Task<T> DoGet(string idx, string id)
        {
            // idx comes from the route as a string and must parse as an int, so "3" is accepted
            // and "3a" is rejected.
            int iIdx = 0;
            if (!int.TryParse(idx, out iIdx))
            {
                // A non-integer index is rejected before any database access takes place.
                throw new ArgumentException("Custom information index must be an integer");
            }
            // The index chooses both the helper and the key, so a subclass can map each index to
            // its own table view.
            T result = await GetServiceHelper(iIdx).GetByCode(this.dal.Dal, this.CreateBusinessKey(iIdx, id));
            // A missing entry leads to the not-found exception rather than a null result.
            if (result == null)
            {
                throw new DataNotFoundException();
            }
            return result;
        }

        /// <summary>
        /// Retrieves all custom informations
        /// </summary>
        /// <param name="idx">The index</param>
        /// <param name="withInactive">True if inactive entities must be found too</param>
        /// <returns>Found entities</returns>
        protected async Task<IList<T>> DoGetAll(string idx, bool withInactive = true)
        {
            int iIdx = 0;
            if (!int.TryParse(idx, out iIdx))
            {
                throw new ArgumentException("Custom information index must be an integer");
            }
            FindOptions options = new FindOptions();
            // With withInactive=true no filter is added, so active and inactive rows are both
            // returned.
            if (!withInactive)
            {
                // Only this filter is ever added, so the index alone has to select the data set.
                options.AddCriterion(Criteria.Equals(PtabficFields.ACTIVE_XX, true));
            }
            // There is no paging here, so all matching rows for the index are returned at once.
            return await GetServiceHelper(iIdx).GetAllWithOptions(this.dal.Dal, options);
        }

        /// <summary>
        /// Creates the service helper for the given custom data index
        /// </summary>
        /// <param name="idx">The index</param>
        /// <returns>Service helper</returns>
        protected abstract ReadingServiceHelper<T, ptabfic, uint> GetServiceHelper(int idx);

        /// <summary>
        /// Creates the business key for the given invormation identifier
        /// </summary>
        /// <param name="index">The information's index</param>
        /// <param name="idt">The information code</param>
        /// <returns>Business key</returns>
        protected abstract BusinessKey<ptabfic> CreateBusinessKey(int index, string idt);
    }
}
