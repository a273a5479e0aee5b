/*
 * Event data for the before-delete stage, adding nothing to the base.
 */
using BriroDor.Base;

namespace Id.Service.Events;

public class BeforeDeleteEventArgs<Tp, DataTp> : AbstractCrudEvent<Tp, DataTp>
{
    public BeforeDeleteEventArgs(Tp info, DataTp data, ILanteNiaDal dal) : base(info, data, dal)
    {
    }
}
