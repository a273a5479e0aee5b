/*
 * Declares read-only access to operations, one by id or all, with no filter or details option.
 */
using Id.Cuverie.Model.Movement;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Movement
{
    public interface IOperationServices : IService
    {
        Task<OperationInfo> Get(string id);
        Task<System.Collections.Generic.IList<OperationInfo>> GetAll();
    }
}
