/*
 * Writes a TareUnitInfo into a punites row taken from an UpdateMappingContext, or newly created
 * with the code and a creation trace, which an update leaves as stored.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Common.Tools.Common;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;
using Id.Common.Tools;

public class TareUnitInfoToData : AbstractGenericMapper<TareUnitInfo, punites>
{
    protected override punites DoTransformation(TareUnitInfo source, IMappingContext context)
    {
        punites data;

        if (context is UpdateMappingContext<punites> updateMappingContext)
        {
            data = updateMappingContext.Data;
        }
        else
        {
            data = new punites()
            {
                CODUNI_UC = source.Code,
                QCREAT_XX = Utils.GetTrace(),
            };
        }

        // Labels and type go through MappingTools.HandleString; weight, default count, flag and
        // order are copied as they are, and the modification trace is renewed each call.
        data.LIBUNI_UC = MappingTools.HandleString(source.Label);
        data.LIBRED_UC = MappingTools.HandleString(source.ShortLabel);
        data.TYPUNI_UC = MappingTools.HandleString(source.Type);
        data.PDSKIL_UC = source.Weight;
        data.NOMBRE_UC = source.DefaultCount;
        data.ACTIVE_XX = source.ActiveData;
        data.ORDRES_XX = source.Order;
        data.QMODIF_XX = Utils.GetTrace();

        return data;
    }
}
