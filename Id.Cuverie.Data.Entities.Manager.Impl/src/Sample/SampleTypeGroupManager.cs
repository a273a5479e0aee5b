/*
 * Binds AbstractManager to anagrp records with uint keys read from NUMENR_XX, 0 for a null record,
 * and supplies a default ordering by ORDRES_XX then CODANA_AG.
 */
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Sample
{
  public class SampleTypeGroupManager : AbstractManager<anagrp, uint>, ISampleTypeGroupManager
  {
    public override uint GetKey(anagrp obj)
    {
      if (obj != null) { return obj.NUMENR_XX; }
      return 0;
    }
    protected override string? GetDefaultOrder()
    {
      return "it.ORDRES_XX, it.CODANA_AG";
    }

  }
}
