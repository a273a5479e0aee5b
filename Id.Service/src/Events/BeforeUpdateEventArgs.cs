/*
 * Event data for the before-update stage, adding nothing to the base.
 */
using BriroDor.Base;

namespace Id.Service.Events;

public class BeforeUpdateEventArgs<Tp, DataTp> : AbstractCrudEvent<Tp, DataTp>
{
    public BeforeUpdateEventArgs(Tp info, DataTp data, ILanteNiaDal dal) : base(info, data, dal)
    {
    }
}
