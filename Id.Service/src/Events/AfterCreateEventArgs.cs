/*
 * Event data for the after-create stage, adding nothing to the base.
 */
using BriroDor.Base;

namespace Id.Service.Events;

public class AfterCreateEventArgs<Tp, DataTp> : AbstractCrudEvent<Tp, DataTp>
{
    public AfterCreateEventArgs(Tp info, DataTp data, ILanteNiaDal dal) : base(info, data, dal)
    {
    }
}
