/*
 * Converts a RecipientDuties result into a RecipientDutiesInfo. It copies the identifying codes
 * and the partial area, and always builds a HarvestSituationInfo from the source's Situation.
 */
using CalreRex.Data.Entities.Manager.Harvest.Duty;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Harvest
{
    public class RecipientDutiesDataToInfo : AbstractGenericMapper<RecipientDuties, RecipientDutiesInfo>
    {
        protected override RecipientDutiesInfo DoTransformation(RecipientDuties source, IMappingContext context)
        {
            // Unlike HarvestDutiesDataToInfo, Situation is read with no null check, so this mapper
            // expects source.Situation to be present. Its Duty becomes Due, and PartialArea
            // becomes Area.
            return new RecipientDutiesInfo()
            {
                Harvester = source.Harvester,
                Recipient = source.Recipient,
                CommitmentRule = source.CommitmentRule,
                CommitmentType = source.CommitmentType,
                Ranking = source.Ranking,
                ProductFamily = source.ProductFamily,
                Product = source.Product,
                Situation = new HarvestSituationInfo()
                {
                    Due = source.Situation.Duty,
                    Delivered = source.Situation.Delivered,
                    External = source.Situation.External
                },
                Area = source.PartialArea
            };
        }
    }
}
