/*
 * Manages plotstk records through AbstractManager, supplying their uint key and a default sort
 * order.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Stocks;
using BriroDor.EntityFramework.Base;


namespace CalreRex.Data.Entities.Manager.Impl.Stocks
{


    public class BatchManager : AbstractManager<plotstk, uint>, IBatchManager
    {

        public override uint GetKey(plotstk obj) => obj?.NUMENR_XX ?? 0;

        /// <summary>
        /// Sorts by ORDRES_XX first and breaks ties with CODLOT_LS.
        /// </summary>
        protected override string GetDefaultOrder() => "it.ORDRES_XX, it.CODLOT_LS";


    }


}
