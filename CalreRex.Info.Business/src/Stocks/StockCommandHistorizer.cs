/*
 * Keeps an audit trail of stock command operations. Add finds or creates one history header per
 * company, document type and number. It then writes an action row with the current user, local
 * time, action code and optional comment, and a detail row recording the command's model, model
 * type, third party, dates and label. The rows are linked by generated identifiers, so the header
 * must exist before the action and the action before the detail.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Manager.Stocks.Command;
using CalreRex.Data.Entities.Model;
using Id.Common.Mapping;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Security.Base;

namespace CalreRex.Info.Business.Stocks
{
    internal class StockCommandHistorizer
    {
        public enum HistoryType
        {
            Creation,
            Update,
            Deletion,
        }

        private readonly IDalApports dal;

        public StockCommandHistorizer (IDalApports dal)
        {
            this.dal = dal;
        }

        public async Task Add (Model.Stocks.Command.StockCommandInfo command, HistoryType type, string? comment = null)
        {
            var header = await GetOrInitializeHistory (command);

            // The action row points to the header identifier returned above, whether that header
            // was just created or already existed.
            var itemAction = new phiscsa
            {
                IDTCSA_HA = IdGen.GetId (),
                IDTCSE_HE = header,
                CODUTI_UT = LoginValidation.GetCurrentUser ().UserId,
                DATHEU_HA = DateTime.Now,
                CODACT_HA = GetActionCode (type),
                COMMNT_HA = comment.HandleString ()
            };

            await ManagerFactory.GetManager<IHistoryActionManager> ().CreateAsync (dal.Dal, itemAction);

            // The detail references itemAction.IDTCSA_HA, so it can only be inserted after the
            // action row.
            var itemDetail = new phiscsd
            {
                IDTCSD_HD = IdGen.GetId (),
                IDTCSA_HA = itemAction.IDTCSA_HA,
                CODMOD_MS = command.Model.HandleString (),
                CODTIE_TI = command.Third.HandleString (),
                CODTYP_TM = (await GetModelType (command.Model)).HandleString (),
                DATCSE_SE = command.CommandDate,
                DATMVT_SE = command.MovementDate,
                LIBCSE_SE = command.Label.HandleString (),
            };

            await ManagerFactory.GetManager<IHistoryDetailManager> ().CreateAsync (dal.Dal, itemDetail);
        }

        /// <summary>
        /// Maps each of the three history types to its stored code; the throw is reached only for
        /// values outside the enum, such as an integer cast to HistoryType.
        /// </summary>
        private string GetActionCode (HistoryType type)
        {
            switch (type)
            {
                case HistoryType.Creation:
                    return "CRE";
                case HistoryType.Update:
                    return "MOD";
                case HistoryType.Deletion:
                    return "SUP";
            }

            throw new InvalidOperationException ($"Unkown action type '{type}'");
        }

        private async Task<string?> GetModelType (string model)
        {
            return await ManagerFactory.GetManager<IStockModelManager> ().GetQuery (dal.Dal).Where (m => m.CODMOD_MS == model).Select (m => m.CODTYP_TM).FirstOrDefaultAsync ();
        }

        /// <summary>
        /// Looks up the header read-only by company, document type and number, and inserts a new
        /// one only when none exists. Every history entry for the same command therefore shares one
        /// header.
        /// </summary>
        private async Task<string> GetOrInitializeHistory (Model.Stocks.Command.StockCommandInfo command)
        {
            var manager = ManagerFactory.GetManager<IHistoryHeaderManager> ();

            var header = await manager.GetQuery (dal.Dal).Where (h => h.CODSOC_SO.Equals (command.Company)
                                                                   && h.CODTYP_CS.Equals (command.Number.DocumentType)
                                                                   && h.NUMERO_SE.Equals (command.Number.Number))
                                      .ReadOnly ()
                                      .FirstOrDefaultAsync ();

            if (header != null)
            {
                return header.IDTCSE_HE;
            }

            header = new phiscse
            {
                IDTCSE_HE = IdGen.GetId (),
                CODSOC_SO = command.Company,
                CODTYP_CS = command.Number.DocumentType,
                NUMERO_SE = command.Number.Number
            };


            await manager.CreateAsync (dal.Dal, header);

            return header.IDTCSE_HE;
        }
    }
}
