/*
 * Data worker for inventory observations stored as tabled records. It supplies the observation
 * manager, a deletion validator that accepts everything, and InventoryObservationValidator for
 * saves.
 */
using Id.Common.Validation;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Base;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Inventory
{
    public class InventoryObservationWorker : BasicCuverieDataWorker<InventoryObservationInfo, tabled>
    {
        public InventoryObservationWorker(IDalCuverie dal) : base(dal)
        {
        }

        protected override IManager<tabled, uint> GetDataManager()
        {
            return ManagerFactory.GetManager<IInventoryObservationManager>();
        }

        protected override IAsyncValidator<InventoryObservationInfo> GetDeletionValidator()
        {
            // The empty body adds no failures, so this worker never blocks a deletion.
            return new FuncAsyncValidator<InventoryObservationInfo>(async (obj, result) =>
            {
            });
        }

        protected override IAsyncValidator<InventoryObservationInfo> GetValidator(UpdateContext updateContext)
        {
            // When updateContext is null, the previous object is null too, and the validator
            // treats the save as a creation and checks code uniqueness.
            return new InventoryObservationValidator(dal.Dal, updateContext?.PreviousObject);
        }
    }
}
