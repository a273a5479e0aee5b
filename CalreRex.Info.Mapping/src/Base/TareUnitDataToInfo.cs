/*
 * Builds a TareUnitInfo from a pregion-style punites row, copying labels, unit type, PDSKIL_UC as
 * Weight, NOMBRE_UC as DefaultCount and the common active, order and trace columns.
 * TareUnitInfoToData writes the same columns back.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;

public class TareUnitDataToInfo : AbstractGenericMapper<punites, TareUnitInfo>
{
    protected override TareUnitInfo DoTransformation(punites source, IMappingContext context)
    {
        return
            new TareUnitInfo()
            {
                Code = source.CODUNI_UC,
                Label = source.LIBUNI_UC,
                ShortLabel = source.LIBRED_UC,
                Type = source.TYPUNI_UC,
                Weight = source.PDSKIL_UC,
                DefaultCount = source.NOMBRE_UC,
                ActiveData = source.ACTIVE_XX,
                Order = source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX,
            };
    }
}
