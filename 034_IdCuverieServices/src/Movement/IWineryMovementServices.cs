using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Movement.Winery;
using Id.Cuverie.Model.Movement.Winery;
using Id.Service.Base;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Movement
{
    public interface IWineryMovementServices : IService
    {
        Task<WineryMovementInfo?> Get(string numMvt, [FromQuery] bool details = false);
        Task<IList<WineryMovementInfo>> FindMovements(WineryMovementFindModel model);
        Task<WineryMovementInfo> Create(WineryMovementInfo movement);
        Task Update(string numMvt, WineryMovementInfo movement);
        Task Delete(string numMvt);
    }
}
