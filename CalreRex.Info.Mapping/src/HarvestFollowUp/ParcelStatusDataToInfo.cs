/*
 * Converts a parcel status record (pmcueta) into a ParcelStatusInfo, copying its identifier, year,
 * harvester, surface identifiers and harvest-finished flag one to one.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp;

public class ParcelStatusDataToInfo : AbstractGenericMapper<pmcueta, ParcelStatusInfo>
{
    protected override ParcelStatusInfo DoTransformation(pmcueta source, IMappingContext context)
    {
        return new ParcelStatusInfo()
        {
            Identifier = source.IDTETA_ME,
            Year = source.ANNEEV_XX,
            Harvester = source.CODTIE_TI,
            SurfaceIdentifier = source.IDENTP_SU,
            VinitecaSurfaceIdentifier = source.IDTVTK_ME,
            HarvestFinished= source.TERMIN_ME
        };
    }
}
