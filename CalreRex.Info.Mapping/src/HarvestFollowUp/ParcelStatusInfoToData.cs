/*
 * Writes a ParcelStatusInfo onto a pmcueta record, updating the one from an
 * UpdateMappingContext<pmcueta> or creating a new one.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp;

public class ParcelStatusInfoToData : AbstractGenericMapper<ParcelStatusInfo, pmcueta>
{
    protected override pmcueta DoTransformation(ParcelStatusInfo source, IMappingContext context)
    {
        pmcueta data = null;

        if (context != null && context is UpdateMappingContext<pmcueta>)
        {
            data = (context as UpdateMappingContext<pmcueta>).Data;
        }
        else
        {
            // Identifier, year, harvester and surface identifiers are set only on creation, so an
            // update never changes them.
            data = new pmcueta()
            {
                IDTETA_ME = source.Identifier,
                ANNEEV_XX = source.Year,
                CODTIE_TI = MappingTools.HandleString(source.Harvester),
                IDENTP_SU = MappingTools.HandleString(source.SurfaceIdentifier),
                IDTVTK_ME = MappingTools.HandleString(source.VinitecaSurfaceIdentifier)
            };
        }

        // The harvest-finished flag is the only column written on update.
        data.TERMIN_ME = source.HarvestFinished;

        return data;
    }
}
