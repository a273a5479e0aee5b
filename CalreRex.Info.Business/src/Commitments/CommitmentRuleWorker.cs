/*
 * Reads and maintains commitment rules (prglene rows) together with their detail rows (prglend),
 * through a data worker base. Details are loaded only on request, with a single query covering
 * every returned rule. After a create or update, the provided details replace the stored ones:
 * matching rows are deleted, then the new rows are inserted. Deleting a rule also deletes its
 * details. Deletion is refused while the rule code is still used by commitments, harvest surfaces
 * or apports.
 */
using BriroDor.Base;
using Id.Common.Info.Business.Worker;
using CalreRex.Data.Entities.Manager.Commitments;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Commitments;
using CalreRex.Data.Entities;
using Id.Service.Base;
using CalreRex.Data.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Validation;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System;
using Id.Common.Mapping;

namespace CalreRex.Info.Business.Commitments
{
    /// <summary>
    /// Worker for <see cref="CommitmentRuleInfo"/>
    /// </summary>
    public class CommitmentRuleWorker : BasicApportsDataWorker<CommitmentRuleInfo, prglene>
    {
        public CommitmentRuleWorker(IDalApports dal, CalreRex.Data.Base.IDalBase dalBase) : base(dal, dalBase)
        {
            ApplicationName = "VITPRE";
            OptionName = "PS_RGLENG";
        }

        /// <summary>
        /// Loads every rule through the base without find options. Details are attached only when
        /// withDetails is true, and then by one extra query for all codes.
        /// </summary>
        public async Task<IList<CommitmentRuleInfo>> GetAll(bool withDetails = false)
        {
            IList<CommitmentRuleInfo> result = await base.GetAll(null, default);
            if (withDetails)
            {
                await FillWithValues(result);
            }
            return result; 
        }

        public async Task<CommitmentRuleInfo> GetByCode(string code, bool withDetails = false)
        {
            // The details flag is not passed to the key-based overload. Details are filled
            // afterwards by wrapping the single result in a list, so the bulk filler can be
            // reused.
            CommitmentRuleInfo result = await GetByCode(new CommitmentRuleKey { Code = code });
            if (withDetails)
            {
                IList<CommitmentRuleInfo> objects = new List<CommitmentRuleInfo>();
                objects.Add(result);
                await FillWithValues(objects);
            }
            return result;
        }

        /// <summary>
        /// Uses one In query on the detail table for all rule codes instead of one query per rule.
        /// Each detail row goes to the first rule whose Code matches CODRGL_RL. For example, rules
        /// A and B with details A1, A2 and B1 give A two details and B one. A rule with no detail
        /// rows keeps whatever CommitmentRuleDetails it already had.
        /// </summary>
        private async Task FillWithValues(IList<CommitmentRuleInfo> crits)
        {
            if (crits != null)
            {
                ICommitmentRuleDetailsManager manager = ManagerFactory.GetManager<ICommitmentRuleDetailsManager>();
                IGenericMapper<prglend, CommitmentRuleDetailsInfo> mapper = new MapperFactory().GetMapper<prglend, CommitmentRuleDetailsInfo>(true);
                FindOptions all = new FindOptions();
                all.AddCriterion(Criteria.In(PrglendFields.CODRGL_RL, crits.Select(x => x.Code)));

                IList<prglend> details = await manager.GetAllAsync(dal.Dal, all);
                foreach (prglend detail in details)
                {
                    CommitmentRuleInfo crit = crits.First(x => x.Code == detail.CODRGL_RL);
                    // The list is created only when the first detail arrives, so a rule's existing
                    // list is appended to rather than replaced.
                    crit.CommitmentRuleDetails ??= new List<CommitmentRuleDetailsInfo>();
                    crit.CommitmentRuleDetails.Add(mapper.Transform(detail));
                }
            }
        }

        /// <summary>
        /// Creation and update share the same detail replacement, so the two paths store details
        /// the same way.
        /// </summary>
        protected async override Task AfterCreation(CommitmentRuleInfo newObject, prglene raw, CommitmentRuleInfo providedObject, CancellationToken cancellationToken = default)
        {
            await CreateValues(newObject, providedObject);
        }

        protected async override Task AfterUpdate(CommitmentRuleInfo newObject, prglene newData, UpdateContext updateContext, CommitmentRuleInfo providedObject, CancellationToken cancellationToken = default)
        {
            await CreateValues(newObject, providedObject);
        }

        /// <summary>
        /// Runs only when the caller supplied a detail list. Null leaves the stored details
        /// untouched, while an empty list deletes them all and inserts none. Deleting before
        /// inserting makes this a replacement rather than an append. Rows are deleted by
        /// newObject.Code, but the inserted rows come straight from the provided details, so their
        /// own rule code is whatever the mapper produces.
        /// </summary>
        private async Task CreateValues(CommitmentRuleInfo newObject, CommitmentRuleInfo providedObject)
        {
            if (providedObject.CommitmentRuleDetails != null)
            {
                ICommitmentRuleDetailsManager manager = ManagerFactory.GetManager<ICommitmentRuleDetailsManager>();

                FindOptions all = new FindOptions();
                all.AddCriterion(Criteria.Equals(PrglendFields.CODRGL_RL, newObject.Code));
                await manager.DeleteAllAsync(dal.Dal, all);

                IList<prglend> details = MapperFacade.MapList<CommitmentRuleDetailsInfo, prglend>(providedObject.CommitmentRuleDetails);
                await manager.CreateAllAsync(dal.Dal, details);
            }
        }

        /// <summary>
        /// Removes every detail row carrying the deleted rule's code.
        /// </summary>
        protected async override Task AfterDeletion(CommitmentRuleInfo previousObject, CancellationToken cancellationToken = default)
        {
            ICommitmentRuleDetailsManager manager = ManagerFactory.GetManager<ICommitmentRuleDetailsManager>();
            FindOptions all = new FindOptions();
            all.AddCriterion(Criteria.Equals(PrglendFields.CODRGL_RL, previousObject.Code));
            await manager.DeleteAllAsync(dal.Dal, all);
        }

        protected async override Task BeforeValidation(CommitmentRuleInfo newObject, UpdateContext updateContext, CommitmentRuleInfo providedObject, CancellationToken cancellationToken = default)
        {
            // Copies the caller's details onto the object being validated, so the validator sees
            // them.
            newObject.CommitmentRuleDetails = providedObject.CommitmentRuleDetails;
        }

        /// <summary>
        /// Each check looks in one table for rows whose reference column equals the rule's Code. A
        /// match adds an error built from the base message, with the table label filled in. For
        /// apports the reference column is SDREGL_PP rather than CODRGL_RL.
        /// </summary>
        protected override IAsyncValidator<CommitmentRuleInfo> GetDeletionValidator()
        {
            return new FuncAsyncValidator<CommitmentRuleInfo>(async (obj, result) =>
            {
                ConstraintConditionContext<CommitmentRuleInfo> context = new ConstraintConditionContext<CommitmentRuleInfo>
                {
                    Result = result,
                    TestedObject = obj,
                    BaseMessage = "La règle d'engagement est utilisée dans {0}",
                    ColumnName = "Code"
                };

                await ConstraintConditionAsync<penglig>(context, "les engagements", ((KeyCandidates)PengligFields.CODRGL_RL, x => x.Code));
                await ConstraintConditionAsync<psurfac>(context, "les surfaces de récolte", ((KeyCandidates)PsurfacFields.CODRGL_RL, x => x.Code));
                await ConstraintConditionAsync<papport>(context, "les apports", ((KeyCandidates)PapportFields.SDREGL_PP, x => x.Code));
            });
        }

        protected override IAsyncValidator<CommitmentRuleInfo> GetValidator(UpdateContext updateContext)
        {
            // The previous object is null when updateContext is null, so the validator then gets
            // no earlier state to compare with.
            return new CommitmentRuleValidator(dal as IDalApports, updateContext?.PreviousObject);
        }
    }
}
