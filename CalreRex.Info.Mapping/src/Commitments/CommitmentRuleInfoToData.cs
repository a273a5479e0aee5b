/*
 * Writes a CommitmentRuleInfo into a prglene row, reused from an UpdateMappingContext or created
 * with the code and a creation trace that an update leaves unchanged.
 */
namespace CalreRex.Info.Mapping.Commitments;

using CalreRex.Common.Tools.Common;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Commitments;
using Id.Common.Mapping;
using Id.Common.Tools;

public class CommitmentRuleInfoToData : AbstractGenericMapper<CommitmentRuleInfo, prglene>
{
    protected override prglene DoTransformation(CommitmentRuleInfo source, IMappingContext context)
    {
        prglene data;

        if (context is UpdateMappingContext<prglene> updateMappingContext)
        {
            data = updateMappingContext.Data;
        }
        else
        {
            data = new prglene()
            {
                CODRGL_RL = source.Code,
                QCREAT_XX = Utils.GetTrace(),
            };
        }

        // Labels, billing company and center code are copied without MappingTools.HandleString;
        // the modification trace is renewed on each call.
        data.LIBRGL_RL = source.Label;
        data.LIBRED_RL = source.ShortLabel;
        data.SOCFAC_XX = source.BillingCompany;
        data.CODCEN_CN = source.CenterCode;
        data.ACTIVE_XX = source.ActiveData;
        data.ORDRES_XX = source.Order;
        data.QMODIF_XX = Utils.GetTrace();

        return data;
    }
}
