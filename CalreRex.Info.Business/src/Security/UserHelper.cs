namespace CalreRex.Info.Business.Security
{
    using CalreRex.Data.Base.Model;
    using BriroDor.Base;
    using Id.Security.Base;

    /// <summary>
    /// Use to know thinks about users
    /// </summary>
    public sealed class UserHelper
    {
        #region Constructor        
        /// <summary>
        /// Hidden
        /// </summary>
        private UserHelper()
        {
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Create user context.
        /// </summary>
        /// <returns></returns>
        public static UserContext CreateUserContext()
        {
            // Uses the login from LoginValidation.GetCurrentUser, so it only works where a current
            // user exists.
            return CreateUserContext(LoginValidation.GetCurrentUser());
        }

        /// <summary>
        /// Create user context.
        /// </summary>
        /// <returns></returns>
        public static UserContext CreateUserContext(UserLogin login)
        {
            // Goes through the per-tenant cache, so user changes show up only after fifteen
            // minutes or a cache clear.
            return new UserContext(Security.UserAccessRightsHelper.GetInstance(login.Tenant).GetUser(login.UserId));
        }

        /// <summary>
        /// Clears helper's caches
        /// </summary>
        /// <param name="tenant"></param>
        public static void ClearCaches(TenantInfo tenant)
        {
            // Creates the tenant instance if it does not exist yet, then empties it.
            UserAccessRightsHelper.GetInstance(tenant).ClearCaches();
        }
        #endregion
    }
}
