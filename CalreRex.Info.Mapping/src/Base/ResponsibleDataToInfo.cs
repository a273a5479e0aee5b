/*
 * Builds a ResponsibleInfo from a prespon row, copying the following one to one: name, short name,
 * cellphone, the team and contract responsible columns, and the common active, order and trace
 * columns. Nothing is converted, and Email comes only from EMAIL1_XX.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;

public class ResponsibleDataToInfo : AbstractGenericMapper<prespon, ResponsibleInfo>
{
    protected override ResponsibleInfo DoTransformation(prespon source, IMappingContext context)
    {
        return
            new ResponsibleInfo()
            {
                Code = source.CODRSP_RP,
                Name = source.NOMRSP_RP,
                ShortName = source.NOMRED_RP,
                Cellphone = source.TELPOR_XX,
                Email = source.EMAIL1_XX,
                TeamResponsible = source.RSPEQU_RP,
                ContractResponsible = source.RSPCNT_RP,
                ActiveData = source.ACTIVE_XX,
                Order = source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX,
            };
    }
}
