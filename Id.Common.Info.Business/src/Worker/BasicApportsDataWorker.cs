/*
 * Overrides the access checks for creation, update and deletion, checking the current user's
 * rights on a named option of a named application. Subclasses set OptionName and ApplicationName.
 * While either of them is null or empty, all three checks return without checking anything.
 * Creation and update share the modification check, and deletion uses the deletion check.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Base.Business.Rights;
using BriroDor.Base;
using Id.Security.Base;
using Id.Service.Base;
using System.Threading;
using System.Threading.Tasks;

namespace Id.Common.Info.Business.Worker
{
	public abstract class BasicApportsDataWorker<Tp, DataTp>: BasicDataWorker<Tp, DataTp, uint>
		where Tp : class
		where DataTp : class
	{

		protected IDalBase dalBase;


		protected string OptionName
		{
			get;
			set;
		}

		protected string ApplicationName
		{
			get;
			set;
		}



		protected BasicApportsDataWorker(IDalWrapper dal, IDalBase dalBase) : base(dal)
		{
			this.dalBase = dalBase;
		}


		protected override async Task CheckCreationAccess(CancellationToken cancellationToken = default)
		{
			// For example, if ApplicationName is set but OptionName is empty, the check is skipped
			// entirely.
			if (string.IsNullOrEmpty(OptionName) || string.IsNullOrEmpty(ApplicationName))
			{
				return;
			}
			// The user comes from the current login context, not from a parameter.
			UserLogin user = LoginValidation.GetCurrentUser();

			await new AuthorizationEvaluator(dalBase).CheckModificationGranted(user.UserId, ApplicationName, OptionName);
		}



		protected override async Task CheckUpdateAccess(CancellationToken cancellationToken = default)
		{
			if (string.IsNullOrEmpty(OptionName) || string.IsNullOrEmpty(ApplicationName))
			{
				return;
			}
			UserLogin user = LoginValidation.GetCurrentUser();

			await new AuthorizationEvaluator(dalBase).CheckModificationGranted(user.UserId, ApplicationName, OptionName);
		}



		protected override async Task CheckDeletionAccess(CancellationToken cancellationToken = default)
		{
			if (string.IsNullOrEmpty(OptionName) || string.IsNullOrEmpty(ApplicationName))
			{
				return;
			}
			UserLogin user = LoginValidation.GetCurrentUser();

			await new AuthorizationEvaluator(dalBase).CheckDeletionGranted(user.UserId, ApplicationName, OptionName);
		}
	}
}
