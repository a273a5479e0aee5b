using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Common.Exceptions.Data;
using Id.Common.Exceptions.Functional;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Info.Business.Movement.InputOutput;
using Id.Service.Base;
using MediatR;

namespace Id.Cuverie.Services.Movement
{
    public interface IIoMovementServices : IService
    {
        Task<IoMovementInfo> Get(string numMvt, [FromQuery] bool details = false);
        Task<IList<IoMovementInfo>> FindMovements(IoMovementFindModel model);
        Task<IoMovementInfo> Create(IoMovementInfo movement);
        Task Update(string numMvt, IoMovementInfo movement);
        Task Delete(string numMvt);
    }
}
