/*
 * Maps a mobcit activity row to a CisternActivityInfo, field for field, as the reverse of
 * CisternActivityInfoToMobcit. A field added to one of these mappers needs the matching line in
 * the other for a round trip to keep it.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Cistern;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Cistern
{
    public class MobcitToCisternActivityInfo : AbstractGenericMapper<mobcit, CisternActivityInfo>
    {
        protected override CisternActivityInfo DoTransformation(mobcit source, IMappingContext? context)
        {
            return new CisternActivityInfo()
            {
                Driver = source.CODCHA_CF,
                CodeCiterne = source.CODCIT_CI,
                ShippingPlan = source.NUMMVT_MV,
                Third = source.CODTIE_TI,
                EventCode = source.CODEVE_EV,
                Date = source.DATEVE_MC,
                Hour = source.HEUEVE_MC,
                TempsRetard = source.TPSRET_MC,
                CoordonneeGeolocX = source.POSITX_MC,
                CoordonneeGeolocY = source.POSITY_MC,
                DateHeureNotification = source.DHRNOT_MC,
            };
        }
    }
}
