/*
 * Handles user sign-in, sign-out and connection checks over HTTP. SignIn validates the credentials
 * through a membership manager chosen from the LoginType setting. It then rejects the supervisor
 * account and users with a zero NIVEAU_UT, and builds a UserLogin with a new GUID token and a
 * cloned tenant. Unless the user is an admin, it requires a non-refused access row for the current
 * database, and only then registers the login with LoginValidation's provider. InternalSignIn
 * matches a stored connection record by signature, instant and user name, and registers the login
 * without those checks. Sign-out deletes the current login, and IsUserConnected reports whether it
 * is still valid.
 */
using CalreRex.Common.Tools.Common;

namespace CalreRex.Info.Service.Impl.Auth;

using CalreRex.Data.Base;
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;

using CalreRex.Info.Model.Connection;
using CalreRex.Info.Service.Auth;

using BriroDor.Base;

using Id.Common.Factory;
using Id.Common.Query;
using Id.Common.Query.Criteria;

using Id.Security.Base;
using Id.Service.Swagger;

using CalreRex.Info.Business.Security;

using Microsoft.AspNetCore.Mvc;


[ApiController]
[Route("UserConnectionServices")]
[ApiExplorerSettings(GroupName = "Connection")]
public class UserConnectionServices : ControllerBase, IUserConnectionServices
{
    #region properties

    private IMembershipManager membership;
    private LoginValidation loginValidation;
    private readonly IDalBase dalBase;
    private readonly IDalApports dalApports;
    #endregion

    #region constructor

    /// <summary>
    /// The membership manager and the login validation are built here, so a new controller instance
    /// rebuilds them each time.
    /// </summary>
    public UserConnectionServices(IDalBase dalBase, IDalApports dalApports)
    {
        membership = CreateMembershipManager();
        loginValidation = new LoginValidation();
        this.dalBase = dalBase;
        this.dalApports = dalApports;
    }

    private IMembershipManager CreateMembershipManager()
    {
        var factory = new AutofacFactory<IMembershipManager>();
        // An empty setting falls back to Internal, which gives InternalMembershipManager. A value
        // such as "Internal, X" gives InternalMembershipManager and XMembershipManager, grouped in
        // one MultiMembershipManager.
        var loginType = System.Configuration.ConfigurationManager.AppSettings["LoginType"];
        if (string.IsNullOrEmpty(loginType))
            loginType = "Internal";

        if (loginType.Contains(","))
        {
            var multiMembership = new MultiMembershipManager();
            var membershipItems = loginType.Split(',');
            foreach (var membershipReference in membershipItems)
            {
                // Trim removes the spaces around each item, so "A, B" and "A,B" resolve to the
                // same managers.
                var access = membershipReference.Trim() + "MembershipManager";
                multiMembership.Add(factory.Create(access));
            }
            return multiMembership;
        }

        loginType += "MembershipManager";
        return factory.Create(loginType);
    }
    #endregion

    #region public methods

    [HttpPost]
    [Route("signin/")]
    [SwaggerHeader("x-ids-tenant-name", "Tenant name to use with this user", null, false)]
    public async Task<UserLogin> SignIn(SigninModel model)
    {
        // Both connections are passed, and a null result means the credentials were rejected.
        var userDesc = await membership.ValidateUser(dalBase, dalApports, model.UserName, model.Password);
        if (userDesc != null)
        {
            // This runs before any login object is built, so a rejected user never gets a token.
            await CheckUser(userDesc);

            var loginInfo = new UserLogin();
            loginInfo.UserId = userDesc.Identifier;
            // The token is a fresh GUID for each sign-in.
            loginInfo.UserToken = Guid.NewGuid().ToString();
            loginInfo.Tenant = GetTenant();
            loginInfo.Preferences = new Dictionary<string, string>();
            loginInfo.Preferences["LoginName"] = model.UserName;
            // The password is kept in the preferences only in the form returned by
            // StringSecurizer.StoreSecured.
            loginInfo.Preferences["Pass"] = StringSecurizer.StoreSecured(model.Password);
            loginInfo.Preferences["LoginType"] = "signin";
            loginInfo.Preferences["AuthMethod"] = userDesc.AuthMethod;

            // This must come after UserId and Preferences are set, because CheckAccess builds the
            // user context from this login. It also runs before Create, so a refused user leaves
            // no stored login.
            await CheckDatabaseAccess(loginInfo);

            loginValidation.GetUserLoginProvider().Create(loginInfo);
            // Only the id and the token are returned; the tenant and the preferences stay with the
            // stored login.
            return new UserLogin { UserId = loginInfo.UserId, UserToken = loginInfo.UserToken };
        }
        // Bad credentials raise UnauthorizedException, while the rights checks raise
        // UnauthorizedAccessException.
        throw new UnauthorizedException();
    }

    private async Task CheckUser(UserDescription userDesc)
    {
        // The comparison ignores case, so SUPERVISOR is rejected as well, even with valid
        // credentials.
        if(userDesc.Identifier.Equals("supervisor", StringComparison.OrdinalIgnoreCase))
            throw new UnauthorizedAccessException();

        var manager = ManagerFactory.GetManager<IUserManager>();
        var userInfo = await manager.GetByCode(dalBase.Dal, new UserPk { Code = userDesc.Identifier }).GetObjectAsync();
        // A user whose level is zero may not sign in, whatever the password.
        if (userInfo.NIVEAU_UT == 0)
            throw new UnauthorizedAccessException();
    }

    private TenantInfo GetTenant()
    {
        var tenantInfo = HttpContext.RequestServices.GetService(typeof(TenantInfo)) as TenantInfo;
        // The request-scoped tenant is cloned, so changes made to the login's tenant do not reach
        // the shared service instance.
        return tenantInfo.Clone() as TenantInfo;
    }

    private async Task CheckDatabaseAccess(UserLogin login)
    {
        await CheckAccess(login,dalApports.Dal.DatabaseName);
    }

    private async Task CheckAccess(UserLogin login, string databaseName)
    {
        var userContext = UserHelper.CreateUserContext(login);

        // Admins skip the rights query entirely.
        if (userContext.Level == UserLevel.Admin)
            return;

        var findOptions = new FindOptions();
        // Together these criteria select the base option row (type BAS) for this user as an access
        // of type U, with an empty application name and an empty option name, for the given
        // database. For example, user U1 on database D matches only a row with CODACC_AC U1 and
        // NOMDBA_XX D.
        findOptions.AddCriterion(Criteria.Equals(BdroitacFields.TYPACC_AC, "U"));
        findOptions.AddCriterion(Criteria.Equals(BdroitacFields.CODACC_AC, login.UserId));
        findOptions.AddCriterion(Criteria.Equals(BdroitacFields.NOMAPP_XX, ""));
        findOptions.AddCriterion(Criteria.Equals(BdroitacFields.TYPOPT_AC, "BAS"));
        findOptions.AddCriterion(Criteria.Equals(BdroitacFields.NOMOPT_PM, ""));
        findOptions.AddCriterion(Criteria.Equals(BdroitacFields.NOMDBA_XX, databaseName));

        var rowGetter= ManagerFactory.GetManager<IOptionAccesManager>().GetQuery(dalBase.Dal, findOptions);
        var rowObj = await rowGetter.FirstOrDefaultAsync();

        // A missing row counts as a refusal, just like a row whose REFUSE_AC is set. Access is
        // granted only when a row exists and does not refuse it.
        if (rowObj == null || rowObj.REFUSE_AC)
            throw new UnauthorizedAccessException("Accès interdit à la base " + databaseName);
    }

    /// <summary>
    /// This endpoint is left out of the generated API description.
    /// </summary>
    [HttpPost]
    [Route("internalsignin/")]
    [ApiExplorerSettings(GroupName = "Connection", IgnoreApi = true)]
    public async Task<UserLogin> InternalSignIn(InternalSigninModel model)
    {
        var userDesc = await InternalValidateUser(model);
        if (userDesc != null)
        {
            var loginInfo = new UserLogin();
            loginInfo.UserId = userDesc.Identifier;
            loginInfo.UserToken = Guid.NewGuid().ToString();
            loginInfo.Tenant = GetTenant();
            loginInfo.Preferences = new Dictionary<string, string>();
            loginInfo.Preferences["LoginName"] = model.UserName;
            loginInfo.Preferences["LoginType"] = "internal";
            loginInfo.Preferences["AdName"] = userDesc.AdName;

            // Unlike SignIn, no user or database rights check is made.
            loginValidation.GetUserLoginProvider().Create(loginInfo);

            return new UserLogin { UserId = loginInfo.UserId, UserToken = loginInfo.UserToken};
        }
        throw new UnauthorizedException();
    }

    private async Task<InternalUserDescription> InternalValidateUser(InternalSigninModel model)
    {
        var membershipManager = ManagerFactory.GetManager<IConnectionListManager>();
        var desc = new ConnectionPk { Signature = model.Signature };
        // This lookup is synchronous, unlike the awaited user lookup below.
        blstcon session = membershipManager.GetByCode(dalBase.Dal, desc);

        if (session == null)
            return null;
        // The record must match on both counts: the instant must be exactly equal, and the user
        // name must match ignoring case. Any mismatch returns null, which the caller turns into
        // UnauthorizedException.
        if( session.INSTAN_XX != model.Instant || !session.CODUTI_UT.Equals(model.UserName, StringComparison.OrdinalIgnoreCase))
            return null;
        
        var userManager = ManagerFactory.GetManager<IUserManager>();
        var info = await userManager.GetByCode(dalBase.Dal, new UserPk { Code = model.UserName }).GetObjectAsync();
        // A connection record whose user no longer exists is also rejected.
        if (info == null)
            return null;

        var userDesc = new InternalUserDescription();
        userDesc.Identifier = info.CODUTI_UT;
        userDesc.DisplayName = info.NOMUTI_UT;
        userDesc.ShortName = info.NOMTRI_UT;
        // AdName is taken from the connection record, not from the user table.
        userDesc.AdName = session.IDTRES_LS;

        return userDesc;
    }

    [HttpGet]
    [Route("signout/")]
    public async Task<bool> DoSignOut()
    {
        // Signing out is idempotent: with no current login, nothing is deleted and the result is
        // still true.
        var login = loginValidation.GetCurrentUserLogin();
        if (login != null)
            loginValidation.GetUserLoginProvider().Delete(login);
        return true;
    }

    [HttpGet]
    [Route("isconnected/")]
    public async Task<bool> IsUserConnected()
    {
        var result = false;
        var userLogin = loginValidation.GetCurrentUserLogin();
        try
        {
            // IsValid reports failure by throwing, so reaching the next line means the login was
            // accepted.
            loginValidation.IsValid(userLogin);
            result=true;
        }
        catch (Id.Security.Base.SecurityException)
        {
            // Only SecurityException is turned into false; any other exception propagates to the
            // caller.
            result=false;
        }
        return result;
    }

    #endregion
}
