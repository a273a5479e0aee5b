/*
 * Chooses between aggregating per batch or globally; internal to its assembly.
 */
namespace CalreRex.Info.Business.HarvestFollowUp.Communication
{
    enum AggregationType
    {
        ByBatch,
        Global
    }
}
