/*
 * Reads a pmcublq lock row into a new HarvestFollowUpLockInfo, with its date, harvest team and the
 * two lock flags.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class HarvestFollowUpLockDataToInfo : AbstractGenericMapper<pmcublq, HarvestFollowUpLockInfo>
    {
        protected override HarvestFollowUpLockInfo DoTransformation(pmcublq source, IMappingContext context)
        {
            // DATBLQ_MB holds only a date, so Date comes out at midnight (TimeOnly.MinValue) of
            // that day.
            return new HarvestFollowUpLockInfo() 
            {
                Date = source.DATBLQ_MB.ToDateTime(TimeOnly.MinValue),
                HarvestTeam = source.CODEQU_EQ,
                PalettesDataLocked = source.PALBLQ_MB,
                WeightInformationsLocked = source.PESBLQ_MB
            };
        }
    }
}
