/*
 * Checks the current user's rights on stock commands. Read, modification and deletion rights are
 * evaluated against one fixed application and option pair. The data, write and delete checks also
 * verify access to the command's company, using a user context built once per helper.
 */
using BriroDor.Base;
using CalreRex.Data.Base;
using CalreRex.Data.Base.Business.Rights;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Stocks.Command;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.Stocks.Command;
using Id.Security.Base;

namespace CalreRex.Info.Business.Stocks.Internal;

internal class CommandRightsHelper
{
    private const string Application = "VITPRE";
    private const string Option = "PT_CSTTDB";

    private readonly IDalApports dal;
    private readonly IDalBase dalBase;

    /// <summary>
    /// Built on first use and reused by every later check of this helper.
    /// </summary>
    private readonly Lazy<UserContext> userContext;

    internal CommandRightsHelper(IDalApports dal, IDalBase dalBase)
    {
        this.dal = dal;
        this.dalBase = dalBase;
        userContext = new Lazy<UserContext>(UserHelper.CreateUserContext);
    }

    internal async Task CheckReadAccess()
    {
        // Forces the user context to be built before the read check, even though the read check
        // itself only uses the current user.
        _ = userContext.Value;
        var currentUser = LoginValidation.GetCurrentUser();
        var evaluator = new AuthorizationEvaluator(dalBase);
        await evaluator.CheckAccessGranted(currentUser.UserId, Application, Option);
    }

    /// <summary>
    /// Works on stored command data, so the company comes from the header's CODSOC_SO rather than
    /// from a StockCommandInfo.
    /// </summary>
    internal async Task CheckDataAccess(FullCommandData command)
    {
        await DataAccessGuard.CheckCompanyAccess(dal, userContext.Value, command.Header.CODSOC_SO);
    }

    /// <summary>
    /// The modification right is checked before company access, so a user lacking it fails on that
    /// first check.
    /// </summary>
    internal async Task CheckWriteAccess(StockCommandInfo command)
    {
        var userContext = this.userContext.Value;
        var currentUser = LoginValidation.GetCurrentUser();
        var evaluator = new AuthorizationEvaluator(dalBase);
        await evaluator.CheckModificationGranted(currentUser.UserId, Application, Option);
        await DataAccessGuard.CheckCompanyAccess(dal, userContext, command.Company);
    }

    internal async Task CheckDeletionAccess(StockCommandInfo command)
    {
        var userContext = this.userContext.Value;
        var currentUser = LoginValidation.GetCurrentUser();
        var evaluator = new AuthorizationEvaluator(dalBase);
        await evaluator.CheckDeletionGranted(currentUser.UserId, Application, Option);
        await DataAccessGuard.CheckCompanyAccess(dal, userContext, command.Company);
    }
}
