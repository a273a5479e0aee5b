/*
 * Receives a posted memo and hands its memo content to MovementMemoHandler, inside a transaction
 * that is opened and committed on the injected data layer.
 */
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Services.Movement;
using Id.Service.Base;
using Id.Cuverie.Info.Business.Movement;

namespace Id.Cuverie.Services.Impl.Movement
{
    [ApiController]
    [Route("MemoServices")]
    [ApiExplorerSettings(GroupName = "Memos")]
    public class MemoServices : ControllerBase, IMemoServices
    {
        private readonly IDalCuverie dal;

        public MemoServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        [HttpPost]
        [Route("send_memo/")]
        public async Task SendMemo(MemoModel sentMemo)
        {
            var worker = new MovementMemoHandler(dal);
            // Open the transaction
            await this.dal.Dal.OpenTransactionAsync();

            // Only the memo field of the posted model is sent; if the handler throws, the commit
            // below is not reached.
            await worker.SendMemo(sentMemo.memo);

            // Commit the transaction
            await this.dal.Dal.CommitTransactionAsync();
        }
    }
}
