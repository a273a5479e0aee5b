/*
 * Declares create, read, update and delete of transfer movements addressed by numMvt, plus a
 * search through TransferMovementFindModel.
 */
using Id.Cuverie.Model.Movement.Transfer;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Movement
{
    public interface ITransferMovementServices : IService
    {
        /// <summary>
        /// Get returns a nullable info, so callers must handle null, whereas Create's result is
        /// declared non-nullable.
        /// </summary>
        Task<TransferMovementInfo?> Get(string numMvt, [FromQuery] bool details = false);
        Task<IList<TransferMovementInfo>> FindMovements(TransferMovementFindModel model);
        Task<TransferMovementInfo> Create(TransferMovementInfo movement);
        Task Update(string numMvt, TransferMovementInfo movement);
        Task Delete(string numMvt);
    }
}
