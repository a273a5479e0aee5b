/*
 * Specializes the generic AbstractManager for pcatapp records and adds only how a record's uint
 * key is read.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Stocks;
using BriroDor.EntityFramework.Base;


namespace CalreRex.Data.Entities.Manager.Impl.Stocks;

    
public class AppellationCategoryManager : AbstractManager<pcatapp, uint>, IAppellationCategoryManager
{


    public override uint GetKey(pcatapp obj) => obj?.NUMENR_XX ?? 0;
    
}
