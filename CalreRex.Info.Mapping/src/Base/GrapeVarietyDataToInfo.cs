/*
 * Builds a GrapeVarietyInfo from a pcepage row by copying each column to its matching property,
 * including color, reference number and CODVTK_CE as VinitecaCode; nothing is converted or
 * checked.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;

public class GrapeVarietyDataToInfo : AbstractGenericMapper<pcepage, GrapeVarietyInfo>
{
    protected override GrapeVarietyInfo DoTransformation(pcepage source, IMappingContext context)
    {
        // A new object is returned on each call, and the row is only read.
        return
            new GrapeVarietyInfo()
            {
                Code = source.CODCEP_CE,
                Label = source.LIBCEP_CE,
                ShortLabel = source.LIBRED_CE,
                Color = source.COURAI_CE,
                ReferenceNumber = source.NOREFT_XX,
                VinitecaCode = source.CODVTK_CE,
                ActiveData = source.ACTIVE_XX,
                Order = source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX,
            };
    }
}
