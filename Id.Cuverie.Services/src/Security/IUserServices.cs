/*
 * Declares read-only access to users, one by id or all of them.
 */
using Id.Cuverie.Model.Security;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Security
{
    public interface IUserServices : IService
    {
        Task<UserInfo> Get(string id);
        Task<IList<UserInfo>> GetAll();
    }
}
