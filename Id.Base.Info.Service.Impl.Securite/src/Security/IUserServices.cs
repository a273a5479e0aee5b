using Id.Base.Info.Model.Security;
using Id.Service.Base;

namespace Id.Base.Info.Service.Security;

/// <summary>
/// Users of the base database, read only.
/// </summary>
public interface IUserServices : IService
{
    Task<UserInfo> Get(string id);

    Task<IList<UserInfo>> GetAll();
}
