using Id.Service.Base;
using Id.Cuverie.Model.Connection;
using Id.Security.Base;

namespace Id.Cuverie.Services.Connection
{
    public interface IUserConnectionServices : IService
    {
        /// <summary>
        /// Only SignOut lacks AllowAnonymous; the sign-in calls and the connection check can run
        /// before signing in.
        /// </summary>
        [AllowAnonymous]
        Task<UserLogin> SignIn(UserConnectionModel userConnectionModel);
        [AllowAnonymous]
        Task<string> SignInDriver(UserConnectionModel userConnectionModel);
        Task<bool> SignOut();
        [AllowAnonymous]
        Task<bool> IsUserConnected();
    }
}
