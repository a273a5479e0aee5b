/*
 * Handles user sign-in, sign-out and session checks, plus a separate sign-in for cistern drivers.
 * The constructor picks the membership manager from the LoginType app setting and creates a
 * LoginValidation. SignIn validates credentials through that manager, then stores a new UserLogin
 * with a fresh GUID token and the request's tenant through the login provider. SignOut and
 * IsUserConnected later look up the current login through the same LoginValidation. Driver sign-in
 * bypasses membership and asks the cistern manager to connect with the given credentials.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Model.Connection;
using Id.Cuverie.Services.Auth;
using Id.Cuverie.Services.Connection;
using Id.Common.Factory;
using BriroDor.Base;
using Id.Security.Base;
using Microsoft.AspNetCore.Mvc;
using System.Configuration;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Service.Swagger;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Http;
using System;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Impl.Connection
{
    [ApiController]
    [Route("UserConnectionServices")]
    [ApiExplorerSettings(GroupName = "Connection")]
    public class UserConnectionServices : ControllerBase, IUserConnectionServices
    {
        #region Private members
        private IMembershipManager membership;
        private LoginValidation loginValidation;

        private IDalCuverie dal;
        #endregion Private members

        #region Builders
        public UserConnectionServices(IDalCuverie dal)
        {
            this.dal = dal;

            // The membership manager is resolved on each construction of the controller, from the
            // configuration as read at that time.
            membership = CreateMembershipManager();
            loginValidation = new LoginValidation();
        }

        private IMembershipManager CreateMembershipManager()
        {
            // LoginType names one or more managers; each name gets "MembershipManager" appended
            // and is resolved through AutofacFactory, and a missing or empty setting falls back to
            // Internal.
            string membershipManager = ConfigurationManager.AppSettings["LoginType"];
            
            if (string.IsNullOrEmpty(membershipManager))
            {
                membershipManager = "Internal";
            }

            // A comma-separated value such as "Internal, Extra" is split and each part trimmed;
            // InternalMembershipManager and ExtraMembershipManager are then both added to one
            // MultiMembershipManager.
            if (membershipManager.Contains(","))
            {
                MultiMembershipManager multiMembershipManager = new MultiMembershipManager();

                string[] membershipManagers = membershipManager.Split(',');
                AutofacFactory<IMembershipManager> factory = new AutofacFactory<IMembershipManager>();
                foreach (string entry in membershipManagers)
                {
                    string membershipManagerCurrent = entry.Trim() + "MembershipManager";
                    multiMembershipManager.Add(factory.Create(membershipManagerCurrent));
                }

                return multiMembershipManager;
            }

            membershipManager += "MembershipManager";

            return new AutofacFactory<IMembershipManager>().Create(membershipManager);
        }
        #endregion Builders

        #region Implements IUserConnectionServices
        [HttpPost]
        [Route("signin/")]
        [SwaggerHeader("x-ids-tenant-name", "Tenant name to use with this user")]
        public async Task<UserLogin> SignIn(UserConnectionModel userConnectionModel)
        {
            // A null result means the credentials were refused, and the method then ends in the
            // UnauthorizedException below.
            UserDescription user = await membership.ValidateUser(dal, userConnectionModel.User, userConnectionModel.Password);

            if (user != null)
            {
                UserLogin userLogin = new UserLogin()
                {
                    UserId = user.Identifier,
                    UserToken = Guid.NewGuid().ToString(),
                    
                    Tenant = GetTenant()
                };

                // The stored login keeps the tenant, while the object returned to the caller
                // carries only the user id and the token.
                loginValidation.GetUserLoginProvider().Create(userLogin);

                return new UserLogin()
                {
                    UserId = userLogin.UserId,
                    UserToken = userLogin.UserToken
                };
            }
            throw new UnauthorizedException("Accès refusé. Vous n'êtes pas autorisé à accéder a cette fonctionnalité");
        }

        private TenantInfo GetTenant()
        {
            // TenantInfo must be registered in the request services; otherwise the as-cast gives
            // null and Clone is then called on null.
            return (HttpContext.RequestServices.GetService(typeof(TenantInfo)) as TenantInfo).Clone() as TenantInfo;
        }

        [HttpPost]
        [Route("signindriver/")]
        public async Task<string> SignInDriver(UserConnectionModel userConnectionModel)
        {
            string connectedCistern = await ManagerFactory.GetManager<ICisternManager>().ConnectCistern(dal.Dal,
                                                                                                        userConnectionModel.User,
                                                                                                        userConnectionModel.Password);

            // A null cistern result is the only refusal case here, and the exception thrown
            // carries no message.
            if (connectedCistern == null)
            {
                throw new UnauthorizedException();
            }

            return connectedCistern;
        }

        [HttpGet]
        [Route("signout/")]
        public async Task<bool> SignOut()
        {
            UserLogin userLogin = loginValidation.GetCurrentUserLogin();
            // Without a current login there is nothing to delete, yet the call still returns true.
            if (userLogin != null)
            {
                loginValidation.GetUserLoginProvider().Delete(userLogin);
            }

            return true;
        }

        [HttpGet]
        [Route("isconnected/")]
        public async Task<bool> IsUserConnected()
        {
            bool response = false;
            UserLogin userLogin = loginValidation.GetCurrentUserLogin();

            try
            {
                // Only a SecurityException from IsValid turns into false; a normal return counts
                // as connected, and any other exception propagates to the caller.
                loginValidation.IsValid(userLogin);
                response = true;
            }
            catch (SecurityException)
            {
                response = false;
            }

            return response;
        }

        #endregion Implements IUserConnectionServices
    }
}
