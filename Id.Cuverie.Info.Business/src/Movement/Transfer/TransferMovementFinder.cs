/*
 * Loads transfer movements, the ones whose movement type is "T", and maps them to
 * TransferMovementInfo. CreateFindOptions turns the optional filter into query criteria.
 * MovementFinder then adds the caller's ordering to those same options. The movement manager's
 * loader runs the query, and MapperFacade maps each MovementData row using a mapping context built
 * on the same data access layer.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using BriroDor.Mapping;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Transfer;

namespace Id.Cuverie.Info.Business.Movement.Transfer
{
    public class TransferMovementFinder
    {
        private readonly IDalCuverie dal;
        public TransferMovementFinder(IDalCuverie dal)
        {
            this.dal = dal;
        }
        /// <summary>
        /// The criteria are built first and the ordering is appended to the same FindOptions, so
        /// the loader sees both. With null options, null is passed as the ordering and details are
        /// off.
        /// </summary>
        public async Task<IList<TransferMovementInfo>> FindMovements(TransferMovementFilter? filter, MovementOptions options)
        {
            FindOptions findOptions = CreateFindOptions(filter);
            MovementFinder movementFinder = new MovementFinder(dal);
            movementFinder.AddOrder(findOptions, options?.Tris);
            return MapperFacade.MapList<MovementData, TransferMovementInfo>(await ManagerFactory.GetManager<IMovementManager>().CreateMovementLoader(dal)
                .LoadMovements(findOptions, options?.Details ?? false), new DalMappingContext(dal.Dal));
        }

        /// <summary>
        /// The type criterion is added before the null check, so a null filter still limits results
        /// to "T" movements. Each filter property that is set adds one more criterion. Null or
        /// empty site and cistern strings add nothing.
        /// </summary>
        private FindOptions CreateFindOptions(TransferMovementFilter? filter)
        {
            FindOptions findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(MvtentFields.TYPNUM_MV, "T"));
            if (filter == null)
            {
                return findOptions;
            }
            // Both date bounds are inclusive. Each is compared as the string produced by
            // ToDateString.
            if (filter.StartDate.HasValue)
            {
                findOptions.AddCriterion(Criteria.GreaterOrEquals(MvtentFields.DATMVT_MV, filter.StartDate.ToDateString()));
            }
            if (filter.EndDate.HasValue)
            {
                findOptions.AddCriterion(Criteria.LessOrEquals(MvtentFields.DATMVT_MV, filter.EndDate.ToDateString()));
            }
            if (!String.IsNullOrEmpty(filter.ExpeditionSite))
            {
                findOptions.AddCriterion(Criteria.Equals(MvtentFields.CPTSER_MV, filter.ExpeditionSite));
            }
            if (!String.IsNullOrEmpty(filter.ReceptionSite))
            {
                findOptions.AddCriterion(Criteria.Equals(MvtentFields.CODSIT_SE, filter.ReceptionSite));
            }
            if (!String.IsNullOrEmpty(filter.Cistern))
            {
                findOptions.AddCriterion(Criteria.Equals(MvtentFields.CODCIT_CI, filter.Cistern));
            }
            // A null ValidState leaves validity unfiltered.
            if (filter.ValidState != null)
            {
                if (filter.ValidState.Value == true)
                {
                    findOptions.AddCriterion(Criteria.Equals(MvtentFields.VALIDE_MV, MappingTools.BoolToString(true)));
                }
                else
                {
                    // False matches any stored value other than the true representation, not only
                    // the false one.
                    findOptions.AddCriterion(Criteria.Different(MvtentFields.VALIDE_MV, MappingTools.BoolToString(true)));
                }
            }
            return findOptions;
        }
    }
}
