/*
 * Runs movement side effects on external interfaces after creation, update and deletion without
 * blocking the caller. Each public event method wraps its private worker in DoAction, which queues
 * a background work item. That item opens its own data access wrapper for the stored tenant,
 * starts a transaction, runs the worker and commits. Creation and update both associate documents
 * with the movement, while deletion may first check a release control selection and then removes
 * the associated documents. The caller's await completes once the item is queued, not once it has
 * run.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.External.Docadmin;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Model.Movement.InputOutput;
using BriroDor.Base;
using Id.Service.WebApiCore.Hosting;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Movement.Interfaces
{
    /// <summary>
    /// Facade handling calls to interfaces which use movement's events.
    /// </summary>
    public class MovementInterfacesFacade
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="dal">Data access layer instance.</param>
        /// <param name="queueService">Queued hosted service instance.</param>
        public MovementInterfacesFacade(IDalCuverie dal, QueuedHostedService queueService)
        {
            // Only the tenant is kept from the caller's dal, because queued work builds its own
            // wrapper from it instead of using the caller's instance.
            tenant = dal.Tenant;
            this.queueService = queueService;
        }
        /// <summary>
        /// Actions on movement creation.
        /// </summary>
        /// <param name="movement">Created movement.</param>
        /// <returns></returns>
        public async Task OnMovementCreation(AbstractMovementInfo movement)
        {
            await DoAction(async dal =>
            {
                await CallInterfacesOnCreation(dal, movement);
            });
        }
        private async Task CallInterfacesOnCreation(IDalCuverie dal, AbstractMovementInfo movement)
        {
            var docadmin = new DocadminInterfaceFacade(dal);
            await docadmin.AssociateDocuments(movement);
        }
        /// <summary>
        /// Actions on movement update.
        /// </summary>
        /// <param name="movement">Updated movement.</param>
        /// <param name="previous">Previous movement.</param>
        /// <returns></returns>
        public async Task OnMovementUpdate(AbstractMovementInfo movement, AbstractMovementInfo previous)
        {
            await DoAction(async dal =>
            {
                await CallInterfacesOnUpdate(dal, movement, previous);
            });
        }
        private async Task CallInterfacesOnUpdate(IDalCuverie dal, AbstractMovementInfo movement, AbstractMovementInfo previous)
        {
            var docadmin = new DocadminInterfaceFacade(dal);
            await docadmin.AssociateDocuments(movement);
        }
        /// <summary>
        /// Actions on movement deletion.
        /// </summary>
        /// <param name="deletedMovement">Deleted movement.</param>
        /// <returns></returns>
        public async Task OnMovementDeletion(AbstractMovementInfo deletedMovement)
        {
            await DoAction(async dal =>
            {
                await CallInterfacesOnDeletion(dal, deletedMovement);
            });
        }
        private async Task CallInterfacesOnDeletion(IDalCuverie dal, AbstractMovementInfo deletedMovement)
        {
            var modules = await ModulesManager.GetInstance(dal.Tenant);
            // Only input/output movements can reach the release control check; other movements go
            // straight to document deletion.
            var movement = deletedMovement as IoMovementInfo;
            if (movement != null)
            {
                // The selection check applies only to wine outlets, must outlets and wine entries,
                // and only when the ReleaseControl module is enabled.
                var canDeleteChoices = new List<IoMovementKind>() { IoMovementKind.WineOutlet, IoMovementKind.MustOutlet, IoMovementKind.WineEntry };
                if (modules.Modules.ReleaseControl && canDeleteChoices.Contains(movement.MovementKind))
                {
                    var manager = ManagerFactory.GetManager<Data.Entities.Manager.Parameter.ISelectionManager>();
                    await manager.CheckIfExistsAsync(dal.Dal, new Data.Entities.Manager.Parameter.SelectionPk { User = "", TreatmentCode = "t_parctl", ParameterType = "OE", ParameterCode = movement.OperationCode });
                }
            }
            var docadmin = new DocadminInterfaceFacade(dal);
            // Associated documents are deleted for every deleted movement, whatever its kind and
            // whichever modules are enabled.
            await docadmin.DeleteAssociatedDocuments(deletedMovement);
        }
        private async Task DoAction(System.Func<IDalCuverie, Task> action)
        {
            // The queued work item captures the result of this Clone call, not the tenant field
            // itself.
            var localTenant = tenant.Clone() as TenantInfo;
            await queueService.TaskQueue.QueueBackgroundWorkItemAsync(async context =>
            {
                using (var dal = ManagerFactory.GetDalWrapper<IDalCuverie>("DalCuverieWrapper", localTenant))
                {
                    // If the action throws, CommitTransactionAsync is not reached, and the using
                    // block disposes the wrapper with the transaction uncommitted.
                    await dal.Dal.OpenTransactionAsync();
                    await action.Invoke(dal);
                    await dal.Dal.CommitTransactionAsync();
                }
            });
        }

        private TenantInfo tenant;

        private QueuedHostedService queueService;
    }
}
