/*
 * Declares create, read, update and delete of input/output movements, each addressed by its
 * movement number numMvt.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Service.Base;

namespace Id.Cuverie.Services.Movement
{
    public interface IIoMovementServices : IService
    {
        /// <summary>
        /// details comes from the query string and is false when absent; Create, unlike Update and
        /// Delete, returns an IoMovementInfo.
        /// </summary>
        Task<IoMovementInfo> Get(string numMvt, [FromQuery] bool details = false);
        Task<IList<IoMovementInfo>> FindMovements(IoMovementFindModel model);
        Task<IoMovementInfo> Create(IoMovementInfo movement);
        Task Update(string numMvt, IoMovementInfo movement);
        Task Delete(string numMvt);
    }
}
