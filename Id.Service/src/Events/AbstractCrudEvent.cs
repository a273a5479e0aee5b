/*
 * Base event data for create, update and delete notifications: the info object, the data object
 * and the DAL, fixed at construction.
 */
using System;
using BriroDor.Base;

namespace Id.Service.Events;

public abstract class AbstractCrudEvent<Tp, DataTp> : EventArgs
{
    public AbstractCrudEvent(Tp info, DataTp data, ILanteNiaDal dal)
    {
        InfoInstance = info;
        DataInstance = data;
        Dal = dal;
    }

    public Tp InfoInstance { get; private set; }
    public DataTp DataInstance { get; private set; }
    public ILanteNiaDal Dal { get; private set; }
}
