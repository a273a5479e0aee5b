/*
 * Rebuilds the stored commitment totals from removal requests, either for every center or only for
 * the center named in the route. It first checks that the caller is an Administrator or
 * Supervisor. It then opens a transaction on the shared data layer and deletes the existing totals
 * that match the center filter. Next it reloads the matching removal requests in NUMENR_XX order,
 * feeds each one to a CommitmentHandler as an input, and commits. Deletion must run before the
 * rebuild so the totals are recomputed from zero rather than added on top of the old values.
 */
using Id.Cuverie.Info.Business.Planning;
using Id.Cuverie.Services.Commitments;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Id.Cuverie.Data.Entities;
using BriroDor.Base;
using Id.Cuverie.Info.Business.Security;
using Id.Security.Base;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Service.Base;
using Id.Cuverie.Model.Common;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities.Model;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Impl.Commitment
{
    [ApiController]
    [Route("CommitmentServices")]
    [ApiExplorerSettings(GroupName = "Commitment")]
    public class CommitmentServices : ControllerBase, ICommitmentServices
    {
        private readonly IDalCuverie dal;
        
        #region Builders
        public CommitmentServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        #endregion Builders

        #region ICommitmentServices Members

        [HttpPost]
        [Route("total/compute/{center?}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "User is unauthorized to execute")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
        public async Task ComputeTotal(string center = null)
        {
            // Vérification des droits de l'utilisateur
            LoginValidation.GetCurrentUser();
            // Any other user level stops the call here, before the transaction is opened, so
            // nothing is deleted.
            if (!UserHelper.CreateUserContext(LoginValidation.GetCurrentUser()).Level.IsOneOf(UserLevel.Administrator, UserLevel.Supervisor))
            {
                throw new SecurityException("Vous n'êtes pas autorisé à appeler cette API");
            }

            // The delete, every UpdateCommitment call and the final commit all run inside this one
            // transaction, so the cleared totals and the recomputed ones are committed together.
            await this.dal.Dal.OpenTransactionAsync();
            
            // Clear all data
            var manager = ManagerFactory.GetManager<ITotalCommitmentManager>();
            var findOptions = new FindOptions();
            // A null or empty center leaves these options without criteria, so the totals of all
            // centers are deleted and then rebuilt.
            if (!string.IsNullOrEmpty(center))
            {
                findOptions.Where(Criteria.Equals(EngtotFields.CODTIE_TI, center));
            }
            await manager.DeleteAllAsync(dal.Dal, findOptions);

            // Re-create all from scratch
            var removalRequestManager = ManagerFactory.GetManager<IRemovalRequestManager>();
            var findOptions2 = new FindOptions();
            if (!string.IsNullOrEmpty(center))
            {
                findOptions2.Where(Criteria.Equals(PlandeFields.CODTIE_TI, center));
            }
            // Sorting by NUMENR_XX gives the rebuild a fixed processing order for the requests.
            findOptions2.OrderBy(PlandeFields.NUMENR_XX);
            
            var requestAttributes = removalRequestManager.GetAll(dal.Dal, findOptions2);

            var handler = new CommitmentHandler(dal.Dal);
            foreach (var attr in requestAttributes)
            {
                await handler.UpdateCommitment(attr, Id.Cuverie.Info.Business.Base.InputOutputKind.Input);
            }

            await this.dal.Dal.CommitTransactionAsync();
        }

        #endregion ICommitmentServices Members
    }
}
