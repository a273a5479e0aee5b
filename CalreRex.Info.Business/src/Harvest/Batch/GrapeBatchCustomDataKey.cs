/*
 * Turns a grape batch custom-data key into an IPrimaryKey<ptabfic> that carries the same index and
 * Code.
 */
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using BriroDor.Base;

namespace CalreRex.Info.Business.Harvest.Batch;

public class GrapeBatchCustomDataKey(int index) : AbstractCustomDataKey(index)
{
  public override IPrimaryKey<ptabfic> ToPrimaryKey()
  {
    // Each call builds and returns a new key object.
    return new GrapeBatchCustomDataPk(index)
    {
      Code = Code
    };
  }
}
