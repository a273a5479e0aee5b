/*
 * Writes a VineyardGroupingInfo into a pregcru row. The row is taken from an UpdateMappingContext
 * or created with the code and a creation trace. On update, the key and creation trace stay as
 * stored.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Common.Tools.Common;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;
using Id.Common.Tools;

public class VineyardGroupingInfoToData : AbstractGenericMapper<VineyardGroupingInfo, pregcru>
{
    protected override pregcru DoTransformation(VineyardGroupingInfo source, IMappingContext context)
    {
        pregcru data;

        if (context is UpdateMappingContext<pregcru> updateMappingContext)
        {
            data = updateMappingContext.Data;
        }
        else
        {
            data = new pregcru()
            {
                CODRGC_RC = source.Code,
                QCREAT_XX = Utils.GetTrace(),
            };
        }

        // Labels pass through MappingTools.HandleString, and the modification trace is renewed on
        // every call.
        data.LIBRGC_RC = MappingTools.HandleString(source.Label);
        data.LIBRED_RC = MappingTools.HandleString(source.ShortLabel);
        data.ACTIVE_XX = source.ActiveData;
        data.ORDRES_XX = source.Order;
        data.QMODIF_XX = Utils.GetTrace();

        return data;
    }
}
