/*
 * Base data worker that binds a generic-table info model T to the ptabfic entity. It only forwards
 * both data access objects to the BasicApportsDataWorker constructor.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Info.Business.Worker;
using BriroDor.Base;
using Id.Common.Text.Fusion;

namespace CalreRex.Info.Business.Base
{
    public abstract class AbstractGenericTableWorker<T> : BasicApportsDataWorker<T, ptabfic>
        where T : AbstractTabficInfo
    {
        protected AbstractGenericTableWorker(IDalWrapper dal, IDalBase dalBase) : base(dal, dalBase)
        {

        }
    }
}
