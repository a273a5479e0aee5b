/*
 * Holds the current login; LoginValidation uses the first usable keeper, otherwise a static
 * fallback.
 */
namespace Id.Security.Base
{
    public interface IUserLoginKeeper
    {
        #region properties
        UserLogin CurrentLogin { get; set; }

        bool IsUsable { get; }
        #endregion
    }
}
