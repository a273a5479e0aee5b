/*
 * Business key for weighing systems (pspoids): turns the code held by the base class into the
 * WeighingSystemPk primary key used to look the record up.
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
    public class WeighingSystemKey: AbstractCodeBusinessKey<pspoids>
    {
        public override IPrimaryKey<pspoids> ToPrimaryKey()
        {
            return new WeighingSystemPk() {Code = Code}  ;
        }
    }
}
