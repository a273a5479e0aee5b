/*
 * Business key for a tiers record that turns its Code into a ThirdPk primary key for lookups.
 */
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Third
{
  public class ThirdKey : AbstractCodeBusinessKey<tiers>
  {
    public override IPrimaryKey<tiers> ToPrimaryKey()
    {
      return new ThirdPk { Code = Code };
    }
  }
}
