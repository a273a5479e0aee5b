/*
 * Declares create, read, update and delete of winery movements addressed by numMvt, plus a search
 * through WineryMovementFindModel.
 */
using Id.Cuverie.Model.Movement.Winery;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Movement
{
    public interface IWineryMovementServices : IService
    {
        /// <summary>
        /// The nullable result of Get must be checked by callers; details is read from the query
        /// string and defaults to false.
        /// </summary>
        Task<WineryMovementInfo?> Get(string numMvt, [FromQuery] bool details = false);
        Task<IList<WineryMovementInfo>> FindMovements(WineryMovementFindModel model);
        Task<WineryMovementInfo> Create(WineryMovementInfo movement);
        Task Update(string numMvt, WineryMovementInfo movement);
        Task Delete(string numMvt);
    }
}
