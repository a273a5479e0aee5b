/*
 * Declares movement operations: changing a movement's state, updating its Mhis data, getting one
 * by numMvt with optional details, and finding several through a MovementFindModel.
 */
using Id.Service.Base;
using Id.Cuverie.Model.Movement;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Movement
{
    public interface IMouvementServices : IService
    {
        Task ChangeState(MovementChangeStatModel movementChangeStatModel);
        Task UpdateMovementMhis(MovementUpdateMhisModel movementUpdateMhisModel);
        Task<MovementInfo> GetMouvement(string numMvt, [FromQuery] bool details = false);
        Task<System.Collections.Generic.IList<MovementInfo>> FindMovements(MovementFindModel movementFindModel);
    }
}
