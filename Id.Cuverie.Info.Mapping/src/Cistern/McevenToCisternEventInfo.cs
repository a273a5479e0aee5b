/*
 * Maps an mceven event definition row to a CisternEventInfo. It copies the code, label, default
 * time, type, category, target and order, and turns NOTCIT_EV into the arrival-notification flag.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Cistern;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Cistern
{
    public class McevenToCisternEventInfo : AbstractGenericMapper<mceven, CisternEventInfo>
    {
        /// <summary>
        /// DelaiNotifArriveeCiterne is the cistern arrival delay the notifier uses (TPSCIT_EV).
        /// </summary>
        protected override CisternEventInfo DoTransformation(mceven source, IMappingContext? context)
        {
            // TPSCIT_EV is the only value cast explicitly, to int for DelaiNotifArriveeCiterne;
            // the others are assigned directly or go through StringToBool.
            return new CisternEventInfo
            {
                Code = source.CODEVE_EV,
                Libelle = source.LIBELL_EV,
                Temps = source.TPSDEF_EV,
                Type = source.TYPEVE_EV,
                Categorie = source.DEPARR_EV,
                Cible = source.CBLEVE_EV,
                Ordre = source.NUMORD_EV,
                NotifArriveeCiterne = MappingTools.StringToBool(source.NOTCIT_EV),
                DelaiNotifArriveeCiterne = (int)source.TPSCIT_EV
            };
        }
    }
}
