/*
 * Maps a CisternActivityInfo back onto a new mobcit row, field by field, as the reverse of
 * MobcitToCisternActivityInfo. It never reads the context, so it always creates a fresh entity
 * rather than updating an existing one.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Cistern;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Cistern
{
    public class CisternActivityInfoToMobcit : AbstractGenericMapper<CisternActivityInfo, mobcit>
    {
        protected override mobcit DoTransformation(CisternActivityInfo source, IMappingContext? context)
        {
            return new mobcit()
            {
                CODCHA_CF = source.Driver,
                CODCIT_CI = source.CodeCiterne,
                NUMMVT_MV = source.ShippingPlan,
                CODTIE_TI = source.Third,
                DATEVE_MC = source.Date,
                HEUEVE_MC = source.Hour,
                CODEVE_EV = source.EventCode,
                TPSRET_MC = source.TempsRetard,
                POSITX_MC = source.CoordonneeGeolocX,
                POSITY_MC = source.CoordonneeGeolocY,
                DHRNOT_MC = source.DateHeureNotification,
            };
        }
    }
}
