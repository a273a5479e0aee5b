/*
 * Event data for the after-delete stage, adding nothing to the base.
 */
using BriroDor.Base;

namespace Id.Service.Events;

public class AfterDeleteEventArgs<Tp, DataTp> : AbstractCrudEvent<Tp, DataTp>
{
    public AfterDeleteEventArgs(Tp info, DataTp data, ILanteNiaDal dal) : base(info, data, dal)
    {
    }
}
