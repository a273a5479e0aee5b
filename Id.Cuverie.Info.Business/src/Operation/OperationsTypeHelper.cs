using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Cache;
using BriroDor.Base;
using ZiggyCreatures.Caching.Fusion;

namespace Id.Cuverie.Info.Business.Operation
{
    /// <summary>
    /// Utility class to get various operations lists.
    /// </summary>
    public class OperationsTypeHelper
    {
        //
        // attributes
        //
        private IDalCuverie dal;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dal">The database.</param>
        public OperationsTypeHelper(IDalCuverie dal)
        {
            this.dal = dal;
        }
        
        /// <summary>
        /// Determines if it's a chaptalization operation.
        /// </summary>
        /// <param name="operationCode">OPe code.</param>
        /// <returns>True or false.</returns>
        public async Task<bool> IsChaptalization(string operationCode)
        {
            ArgumentNullException.ThrowIfNull(operationCode);
            var types = await GetOperationsTypeList();
            // Contains on a list is a linear, case-sensitive search on the cached codes.
            return types.ChaptalizationOperations.Contains(operationCode);
        }

        /// <summary>
        /// Determines if it's a yeasting operation.
        /// </summary>
        /// <param name="operationCode">Operation code.</param>
        /// <returns>True or false.</returns>
        public async Task<bool> IsYeasting(string operationCode)
        {
            ArgumentNullException.ThrowIfNull(operationCode);
            var types = await GetOperationsTypeList();
            return types.YeastingOperations.Contains(operationCode);
        }

        /// <summary>
        /// Determines if it's a nitrogen supplement operation.
        /// </summary>
        /// <param name="operationCode">Operation code.</param>
        /// <returns>True or false.</returns>
        public async Task<bool> IsNitrogenSupplement(string operationCode)
        {
            ArgumentNullException.ThrowIfNull(operationCode);
            var types = await GetOperationsTypeList();
            return types.NitrogenSupplementOperations.Contains(operationCode);
        }

        /// <summary>
        /// Retrieves the operation type list from cache or db.
        /// </summary>
        /// <returns>The list of codes.</returns>
        private async Task<OperationsTypeList> GetOperationsTypeList()
        {
            // The cache is per tenant, so the fixed key "OperationsTypeList" does not collide
            // between tenants.
            var cache = Caches.GetCache(dal.Tenant);
            string key = "OperationsTypeList";

            return await cache.GetOrSetAsync(key, async _ =>
            {
                return await InitOperationsTypeList();

            },
            options =>
            {
                // Changes to operation types can take up to 15 minutes to be seen, because the
                // entry has no tag to evict it early.
                options.SetDuration(TimeSpan.FromMinutes(15));
            },
            null, default!);
        }

        /// <summary>
        /// Parses the OPERENT table to retrieve the required operations.
        /// </summary>
        /// <returns>The object containing the operations list.</returns>
        private async Task<OperationsTypeList> InitOperationsTypeList()
        {
            OperationsTypeList res = new OperationsTypeList();
            var opMgr = ManagerFactory.GetManager<IOperationManager>();
            var opOptions = new FindOptions();
            // Both filters must match: a type in 3 to 5 and a subtype in 2 to 4. The switch below
            // only looks at the subtype.
            opOptions.AddCriterion(Criteria.In(OperentFields.TYPOPE_OP, 3, 4, 5));
            opOptions.AddCriterion(Criteria.In(OperentFields.STYPOP_OP, 2, 3, 4));
            var list = await opMgr.GetAllAsync(dal.Dal, opOptions);
            foreach (var op in list)
            {
                // Each subtype value selects the list the operation code goes into.
                switch (op.STYPOP_OP)
                {
                    case 2:
                        res.ChaptalizationOperations.Add(op.CODOPE_OP);
                        break;
                    case 3:
                        res.YeastingOperations.Add(op.CODOPE_OP);
                        break;
                    case 4:
                        res.NitrogenSupplementOperations.Add(op.CODOPE_OP);
                        break;
                }
            }
            return res;
        }
    }

    /// <summary>
    /// Holds operation type lists 
    /// </summary>
    internal class OperationsTypeList
    {
        /// <summary>
        /// List of operations corresponding to chaptalization.
        /// </summary>
        public IList<string> ChaptalizationOperations { get; }

        /// <summary>
        /// List of operations corresponding to yeasting.
        /// </summary>
        public IList<string> YeastingOperations { get; }

        /// <summary>
        /// List of operations corresponding to nitrogen supmlement.
        /// </summary>
        public IList<string> NitrogenSupplementOperations { get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OperationsTypeList()
        {
            ChaptalizationOperations = new List<string>();
            YeastingOperations = new List<string>();
            NitrogenSupplementOperations = new List<string>();
        }
    }
}
