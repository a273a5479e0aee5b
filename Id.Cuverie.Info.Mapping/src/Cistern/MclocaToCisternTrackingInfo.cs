/*
 * Maps an mcloca location row to a CisternTrackingInfo. It copies the cistern code, timestamp,
 * current position and destination coordinates, and casts the travel time TPSTRJ_MC explicitly to
 * double.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Cistern;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Cistern
{
    public class MclocaToCisternTrackingInfo : AbstractGenericMapper<mcloca, CisternTrackingInfo>
    {
        protected override CisternTrackingInfo DoTransformation(mcloca source, IMappingContext? context)
        {
            return new CisternTrackingInfo
            {
                CodeCiterne = source.CODCIT_CI,
                DateHeure = source.DHRLOC_MC,
                PositionX = source.POSITX_MC,
                PositionY = source.POSITY_MC,
                DestinationX = source.DESTPX_MC,
                DestinationY = source.DESTPY_MC,
                TempsTrajet = (double)source.TPSTRJ_MC
            };
        }
    }
}
