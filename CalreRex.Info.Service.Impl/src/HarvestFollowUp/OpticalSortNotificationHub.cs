/*
 * Hub method that lets a connected client register with the optical sort worker. It reads the
 * caller's user id from the hub context and builds a data access wrapper for this call. It then
 * passes the user id and the SignalR connection id to the worker.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.HarvestFollowUp.Dock.OpticalSort;
using Id.Service.Base;
using Id.Service.Signalr.Support;
using Microsoft.AspNetCore.SignalR;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp
{
    public class OpticalSortNotificationHub : Hub
    {
        #region Methods

        /// <summary>
        /// Activation des notifications d'états terminaux
        /// </summary>
        public async Task Activate()
        {
            // Récupération du contexte et de l'identifiant utilisateur
            var context = new HubContextHelper(this.Context);
            using IDalApports? dal = context.GetDal<IDalApports>("DalApportsWrapper");

            var userId = context.GetUserLogin().UserId;

            // The using declaration disposes the wrapper when Activate returns, after Register has
            // been awaited.
            await new OpticalSortWorker(dal).Register(userId, Context.ConnectionId);
        }
        #endregion
    }
}
