/*
 * Writes a GrapeVarietyInfo into a pcepage row, reusing the row from an UpdateMappingContext or
 * creating one. Only a new row takes the code and a creation trace, so an update changes neither
 * the key nor the creation trace.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Common.Tools.Common;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;
using Id.Common.Tools;

public class GrapeVarietyInfoToData : AbstractGenericMapper<GrapeVarietyInfo, pcepage>
{
    protected override pcepage DoTransformation(GrapeVarietyInfo source, IMappingContext context)
    {
        pcepage data;

        if (context is UpdateMappingContext<pcepage> updateMappingContext)
        {
            data = updateMappingContext.Data;
        }
        else
        {
            data = new pcepage()
            {
                CODCEP_CE = source.Code,
                QCREAT_XX = Utils.GetTrace(),
            };
        }

        // Every text field passes through MappingTools.HandleString, while flag and order are
        // copied as they are; the modification trace is renewed on every call.
        data.LIBCEP_CE = MappingTools.HandleString(source.Label);
        data.LIBRED_CE = MappingTools.HandleString(source.ShortLabel);
        data.NOREFT_XX = MappingTools.HandleString(source.ReferenceNumber);
        data.COURAI_CE = MappingTools.HandleString(source.Color);
        data.CODVTK_CE = MappingTools.HandleString(source.VinitecaCode);
        data.ACTIVE_XX = source.ActiveData;
        data.ORDRES_XX = source.Order;
        data.QMODIF_XX = Utils.GetTrace();

        return data;
    }
}
