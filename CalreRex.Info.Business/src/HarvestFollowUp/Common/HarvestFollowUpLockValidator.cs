/*
 * Validates a lock request before it is saved: the date must be set, and the harvest team code
 * must match an existing team.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Data;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Condition;
using Id.Common.Validation;
using BriroDor.Validation;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.HarvestFollowUp.Common
{
	public class HarvestFollowUpLockValidator : AbstractAsyncValidator<HarvestFollowUpLockInfo>
	{
		private IDalApports dal;

		public HarvestFollowUpLockValidator(IDalApports dal)
		{
			this.dal = dal;
		}

		protected override async Task DoValidation(HarvestFollowUpLockInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
		{
			Check(result, Conditions.IsRequired<DateTime>(), obj.Date, "Date", "La date est obligatoire");
			// The team is looked up by a primary key built from obj.HarvestTeam. A failed lookup
			// is recorded in result under the "Equipe" key, next to any "Date" error.
			await Id.Common.Validation.Validation.CheckAsync(result, new DataExistsCondition<Data.Entities.Model.pequipe>(dal.Dal), new Data.Entities.Manager.Harvest.Data.HarvestTeamPk() { Code = obj.HarvestTeam }, "Equipe", "L'équipe n'existe pas");
		}
	}
}
