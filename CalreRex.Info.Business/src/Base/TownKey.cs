/*
 * Business key for towns (pcommun): turns the code held by the base class into the TownPk primary
 * key used to look the record up.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Service.Base;
using BriroDor.Base;
using Id.Service.Base;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Business.Base
{
    public class TownKey: AbstractCodeBusinessKey<pcommun>
    {
        public override IPrimaryKey<pcommun> ToPrimaryKey()
        {
            return new TownPk() {Code = Code}  ;
        }
    }
}
