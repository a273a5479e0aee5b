/*
 * Event data for the before-create stage, adding nothing to the base.
 */
using BriroDor.Base;

namespace Id.Service.Events;

public class BeforeCreateEventArgs<Tp, DataTp> : AbstractCrudEvent<Tp, DataTp>
{
    public BeforeCreateEventArgs(Tp info, DataTp data, ILanteNiaDal dal) : base(info, data, dal)
    {
    }
}
