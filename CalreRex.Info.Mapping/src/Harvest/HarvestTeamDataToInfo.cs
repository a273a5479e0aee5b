/*
 * Converts a pequipe row into a HarvestTeamInfo by a direct property-by-property copy. CODTIE_TI
 * becomes Harvester, CODRSP_RP becomes Responsible, and the ACTIVE, ORDRES and trace columns keep
 * their usual names.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Harvest
{
    public class HarvestTeamDataToInfo : AbstractGenericMapper<pequipe, HarvestTeamInfo>
    {
        protected override HarvestTeamInfo DoTransformation(pequipe source, IMappingContext context)
        {
            return new HarvestTeamInfo()
            {
                Code = source.CODEQU_EQ,
                Label = source.LIBEQU_EQ,
                ShortLabel = source.LIBRED_EQ,
                Harvester = source.CODTIE_TI,
                Responsible = source.CODRSP_RP,
                ActiveData = source.ACTIVE_XX,
                Order = source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX
           
            };
        }
    }
}
