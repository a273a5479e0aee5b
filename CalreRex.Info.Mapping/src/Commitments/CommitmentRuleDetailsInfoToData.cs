/*
 * Writes a CommitmentRuleDetailsInfo into a prglend row, taken from an UpdateMappingContext or
 * created and keyed by the code.
 */
namespace CalreRex.Info.Mapping.Commitments;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Commitments;
using Id.Common.Mapping;
using Id.Common.Tools;

public class CommitmentRuleDetailsInfoToData : AbstractGenericMapper<CommitmentRuleDetailsInfo, prglend>
{
    protected override prglend DoTransformation(CommitmentRuleDetailsInfo source, IMappingContext context)
    {
        prglend data;

        if (context is UpdateMappingContext<prglend> updateMappingContext)
        {
            data = updateMappingContext.Data;
        }
        else
        {
            // No creation or modification trace is set on this row type, whether new or updated.
            data = new prglend()
            {
                CODRGL_RL = source.Code
            };
        }

        // Year, recipient, rounded recipient and percentage are copied directly, with no string
        // handling.
        data.ANNEEV_XX = source.Year;
        data.CPTARR_RL = source.RecipientRounded;
        data.DESTIN_XX = source.Recipient;
        data.POURCE_RL = source.Percentage;

        return data;
    }
}
