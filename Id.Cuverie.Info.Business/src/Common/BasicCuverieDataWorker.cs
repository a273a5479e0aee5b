/*
 * Adds option-based permission checks to the creation, update and deletion hooks of the generic
 * data worker. When a subclass leaves OptionName null or empty, each hook does nothing and the
 * operation is not restricted. Otherwise the current login is checked through Authorization:
 * creation and update both require the modification right, and deletion requires the deletion
 * right. A refusal surfaces as DataForbiddenException.
 */
using Id.Cuverie.Data.Entities;
using Id.Common.Exceptions.Data;
using Id.Security.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Common;

public abstract class BasicCuverieDataWorker<Tp, DataTp> : BasicDataWorker<Tp, DataTp, uint>
    where Tp : class
    where DataTp : class
{
    /// <summary>
    /// The option code checked against the access rows, normally set in the subclass constructor.
    /// </summary>
    protected string OptionName { get; set; }

    protected BasicCuverieDataWorker(IDalCuverie dal) : base(dal)
    {
    }

    protected override async Task CheckCreationAccess(CancellationToken cancellation = default)
    {
        if (!String.IsNullOrEmpty(OptionName))
        {
            UserLogin? login = LoginValidation.GetCurrentUser();
            await new Authorization((IDalCuverie)dal).CheckModificationGranted(login.UserId, OptionName);
        }
    }

    protected override async Task CheckUpdateAccess(CancellationToken cancellation = default)
    {
        if (!String.IsNullOrEmpty(OptionName))
        {
            UserLogin? login = LoginValidation.GetCurrentUser();
            await new Authorization((IDalCuverie)dal).CheckModificationGranted(login.UserId, OptionName);
        }
    }

    protected override async Task CheckDeletionAccess(CancellationToken cancellation = default)
    {
        if (!String.IsNullOrEmpty(OptionName))
        {
            UserLogin? login = LoginValidation.GetCurrentUser();
            await new Authorization((IDalCuverie)dal).CheckDeletionGranted(login.UserId, OptionName);
        }
    }
}
