using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    /// <summary>
    /// Manager contract for the "anagrp" rows.
    /// </summary>
    public interface ISampleTypeGroupManager : IManager<anagrp, uint>
    {
    }
}
