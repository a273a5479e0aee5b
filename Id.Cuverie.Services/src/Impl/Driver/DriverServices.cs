/*
 * Serves read-only access to drivers through a ReadingServiceHelper that maps chauff rows to
 * DriverInfo. It can list all drivers, list those matching a posted filter, or fetch one driver by
 * code. Both list endpoints go through GetAllFunction, which builds FindOptions from the filter
 * when one is present and otherwise reads everything.
 */
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Driver;
using Id.Cuverie.Model.Driver;
using Id.Cuverie.Services.Driver;
using Id.Common.Exceptions.Data;
using BriroDor.Sql;
using Id.Cuverie.Model.Common;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using Id.Security.Base;
using Microsoft.AspNetCore.Mvc;
using Id.Common.Query.Criteria;
using Id.Common.Query;

namespace Id.Cuverie.Services.Impl.Driver
{
    [ApiController]
    [Route("DriverServices")]
    [ApiExplorerSettings(GroupName = "Driver")]
    public class DriverServices : ControllerBase, IDriverServices
    {
        #region Private members
        /// <summary>
        /// Reads chauff rows keyed by uint and returns them as DriverInfo; it is built once in the
        /// constructor.
        /// </summary>
        private ReadingServiceHelper<DriverInfo, Id.Cuverie.Data.Entities.Model.chauff, uint> serviceHelper;

        private IDalCuverie dal;
        #endregion Private members

        #region Builders
        public DriverServices(IDalCuverie dal)
        {
            this.dal = dal;
            this.serviceHelper = new ReadingServiceHelper<DriverInfo, Id.Cuverie.Data.Entities.Model.chauff, uint>();
        }
        #endregion Builders

        #region IDriversServices Members
        [HttpGet]
        [Route("driver/")]
        public async Task<IList<DriverInfo>> GetAll()
        {
            return await GetAllFunction(null);
        }

        [HttpPost]
        [Route("driver/")]
        public async Task<IList<DriverInfo>> GetAllWithFilter(DriverFilterModel filter)
        {
            // The posted model must not be null; a null inner filter falls back to the unfiltered
            // list in GetAllFunction.
            return await GetAllFunction(filter.filter);
        }

        [HttpGet]
        [Route("driver/{id}/")]
        public async Task<DriverInfo> Get(string id)
        {
            // The route id becomes the Code of a DriverKey, and a lookup that finds nothing is
            // reported as DataNotFoundException instead of a null body.
            DriverInfo driver = await serviceHelper.GetByCode(dal.Dal,
                                                              new DriverKey()
                                                              {
                                                                  Code = id,
                                                              });

            if (driver == null)
            {
                throw new DataNotFoundException();
            }

            return driver;
        }
        #endregion IDriversServices Members

        #region Private Members

        private async Task<IList<DriverInfo>> GetAllFunction(GenericFilterInfo filter)
        {
            if (filter != null)
            {
                FindOptions criteria = CreateFindOptions(filter);

                return await serviceHelper.GetAllWithOptions(dal.Dal,
                                                             criteria);
            }

            return await serviceHelper.GetAll(dal.Dal);
        }

        /// <summary>
        /// Collects criteria in a list, then adds none, the single one, or an And of all of them;
        /// an empty filter therefore yields options that match every driver.
        /// </summary>
        private FindOptions CreateFindOptions(GenericFilterInfo filter)
        {
            FindOptions findOptions = new FindOptions();
            IList<IQueryCriterion> criteria = new List<IQueryCriterion>();

            if (filter.ActiveData != null)
            {
                // ActiveData true keeps rows with ACTIVE_XX "O", false keeps "N", and null leaves
                // activity unfiltered.
                criteria.Add(Criteria.In("ACTIVE_XX", (bool)filter.ActiveData ? "O" : "N"));
            }

            if (criteria.Count == 1)
            {
                findOptions.AddCriterion(criteria[0]);
            }
            else if (criteria.Count > 1)
            {
                findOptions.AddCriterion(Criteria.And(criteria));
            }

            return findOptions;
        }
        #endregion Private Members
    }
}
