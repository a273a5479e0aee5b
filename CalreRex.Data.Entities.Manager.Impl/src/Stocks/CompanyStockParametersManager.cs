/*
 * Specializes AbstractManager for psocstk records, and its only added behavior is reading each
 * record's uint key.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Stocks;
using BriroDor.EntityFramework.Base;


namespace CalreRex.Data.Entities.Manager.Impl.Stocks
{


    public class CompanyStockParametersManager
            : AbstractManager<psocstk, uint>, ICompanyStockParametersManager
    {


        /// <summary>
        /// A null record gives key 0 instead of throwing.
        /// </summary>
        public override uint GetKey(psocstk obj) => obj?.NUMENR_XX ?? 0;
        
    }


}
