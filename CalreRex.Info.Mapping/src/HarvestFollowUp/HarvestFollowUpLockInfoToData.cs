/*
 * Writes a HarvestFollowUpLockInfo into a pmcublq entity through UpdateMappingHelper, which
 * supplies the entity to fill and tells whether this is an update. Date and harvest team are
 * written only when not updating. The two lock flags are written in both cases.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class HarvestFollowUpLockInfoToData : AbstractGenericMapper<HarvestFollowUpLockInfo, pmcublq>
    {
        protected override pmcublq DoTransformation(HarvestFollowUpLockInfo source, IMappingContext context)
        {
            UpdateMappingHelper<pmcublq> updateMappingHelper = new(context);
            pmcublq pmcublq = updateMappingHelper.GetResultForUpdate();
            
            // Do not update primary keys.
            if (!updateMappingHelper.IsUpdate)
            {
                pmcublq.DATBLQ_MB = MappingTools.ToDateOnly(source.Date);
                pmcublq.CODEQU_EQ = MappingTools.HandleString(source.HarvestTeam);
            }

            // GetBooleanValue receives the stored flag, the source flag and a default, and the
            // value it returns is written back.
            pmcublq.PALBLQ_MB = updateMappingHelper.GetBooleanValue(pmcublq.PALBLQ_MB, source.PalettesDataLocked, default);
            pmcublq.PESBLQ_MB = updateMappingHelper.GetBooleanValue(pmcublq.PESBLQ_MB, source.WeightInformationsLocked, default);

            return pmcublq;
        }
    }
}
