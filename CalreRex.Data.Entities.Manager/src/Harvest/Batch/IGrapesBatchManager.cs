/*
 * Declares one async query returning GrapeBatchPk keys for a year, center and list of batch codes.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Batch;

public interface IGrapesBatchManager : IManager<pbplots, uint>
{
    Task<IList<GrapeBatchPk>> GetBatchesInSameMarcs(ILanteNiaDal dal, string year, string center, IList<string> batches);
}
