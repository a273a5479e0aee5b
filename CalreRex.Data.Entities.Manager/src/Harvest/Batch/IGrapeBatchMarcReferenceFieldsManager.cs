/*
 * Marker contract: IManager over preflmd and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Harvest.Batch;

public interface IGrapeBatchMarcReferenceFieldsManager : IManager<preflmd, uint>
{
}
