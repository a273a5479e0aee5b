/*
 * Declares read-only access to operation groups, as a list or by id; on both, details comes from
 * the query string and defaults to false.
 */
using Id.Cuverie.Model.Movement;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Movement
{
    public interface IOperationGroupServices : IService
    {
        Task<IList<OperationGroupInfo>> GetAll([FromQuery] bool details = false);
        Task<OperationGroupInfo> Get(string id, [FromQuery] bool details = false);
    }
}
