using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Movement;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Services.Movement;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Impl.Movement
{
    /// <summary>
    /// Controller for generic movements; each action resolves the required right from the movement
    /// number before touching data.
    /// </summary>
    [ApiController]
    [Route("MouvementServices")]
    [ApiExplorerSettings(GroupName = "Movements")]
    public class MouvementServices : ControllerBase, IMouvementServices
    {
        /// <summary>
        /// le dal de l'aplication Cuverie
        /// </summary>
        private IDalCuverie dal;

        /// <summary>
        /// constructeur avec dal
        /// </summary>
        /// <param name="dal">le dal de l'aplication Cuverie</param>
        public MouvementServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// modification de l'état d'un mouvement (bordereaux,transfert et vinaigrerie)
        /// le modèle MovementChangeStatModel contient les informations nécessaires
        /// </summary>
        /// <param name="movementChangeStatModel">infos mouvement à modifier</param>
        /// <returns>Task</returns>
        [HttpPost]
        [Route("change_state/")]
        public async Task ChangeState(MovementChangeStatModel movementChangeStatModel)
        {
            // On a failed right check the action returns silently with no error, so the caller
            // cannot tell a refusal from a success.
            if (!await Authorization.Check(dal, MovementHelper.GetOptionForMouvementKind(movementChangeStatModel.MovementNumber)))
                return;

            // The state change runs in a transaction opened only after the right check, so a
            // refused call never opens one.
            await dal.Dal.OpenTransactionAsync();

            var mvtHandler = new MovementHandler(dal);
            // If the handler throws, the commit below is skipped and the transaction is left to
            // the data layer to roll back.
            await mvtHandler.ChangeState(movementChangeStatModel.MovementNumber,
                                         movementChangeStatModel.StateValue,
                                         movementChangeStatModel.Date);

            // Commit only after the handler returns, so the state and the date change together or
            // not at all.
            await dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// mise à jour d'un mouvement
        /// </summary>
        /// <param name="movementUpdateMhisModel">les nouvelles infos pour mise à jour matin/soir/quai</param>
        /// <returns>Task</returns>
        [HttpPut]
        [Route("mouvement/updatemhis/")]
        public async Task UpdateMovementMhis(MovementUpdateMhisModel movementUpdateMhisModel)
        {
            // Same silent-return rule as the state change: a refused update does nothing and
            // reports no error.
            if (!await Authorization.Check(dal, MovementHelper.GetOptionForMouvementKind(movementUpdateMhisModel.MovementNumber)))
                return;

            await dal.Dal.OpenTransactionAsync();

            var mvtHandler = new MovementHandler(dal);
            // Date, hour and dock are written in one transaction, so a failure leaves all three as
            // they were.
            await mvtHandler.UpdateMovementMHIS(movementUpdateMhisModel.MovementNumber,
                                                 movementUpdateMhisModel.Date,
                                                 movementUpdateMhisModel.Hour, 
                                                 movementUpdateMhisModel.DockNumber);

            await dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// recupère un mouvement avec le numéro de mouvement
        /// modèle retourné : MovementInfo
        /// </summary>
        /// <param name="numMvt">numero mouvement</param>
        /// <returns>Task<MovementInfoModel></returns>
        [HttpGet]
        [Route("mouvement/{numMvt}/")]
        public async Task<MovementInfo> GetMouvement(string numMvt, [FromQuery] bool details = false)
        {
            // A refused read returns null rather than 404, so a client sees an empty body instead
            // of an error.
            if (!await Authorization.Check(dal, MovementHelper.GetOptionForMouvementKind(numMvt)))
                return null;

            var mvtHandler = new MovementFinder(dal);
            var movement = await mvtHandler.GetMovement(numMvt, details);

            // Only a movement that passed the right check and was not found gives a 404.
            if (null == movement)
                throw new Common.Exceptions.Data.DataNotFoundException(); //404

            return movement;
        }

        /// <summary>
        /// recpuère des mouvements suivant des filtres spécifiés, bordereaux/transferts/entreprise
        /// </summary>
        /// <param name="movementFindModel">critères généraux de recherche</param>
        /// <returns>List<MovementInfoModel></returns>
        [HttpPost]
        [Route("mouvement/find/")]
        public async Task<System.Collections.Generic.IList<MovementInfo>> FindMovements(MovementFindModel movementFindModel)
        {
            // Search has no right check here; the HTTP context is passed so the finder can use the
            // caller's request.
            var mvtFinder = new MovementFinder(dal);
            return await mvtFinder.FindMovements(movementFindModel.filter, movementFindModel.options, HttpContext);
        }
    }
}
