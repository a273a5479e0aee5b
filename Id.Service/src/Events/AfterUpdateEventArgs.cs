/*
 * Event data for the after-update stage, adding nothing to the base.
 */
using BriroDor.Base;

namespace Id.Service.Events;

public class AfterUpdateEventArgs<Tp, DataTp> : AbstractCrudEvent<Tp, DataTp>
{
    public AfterUpdateEventArgs(Tp info, DataTp data, ILanteNiaDal dal) : base(info, data, dal)
    {
    }
}
