using System.Text.Json.Serialization;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Tools;
using BriroDor.Base;

namespace CalreRex.Info.Business.Parameters
{
    public class Process2WineParameters : BasicApiApportsParameters
    {
        /// <summary>
        /// Nom du paramètre qui défini le profil d'API au niveau serveur et par site record
        /// </summary>
        public string ApiProfileParameterName { get; set; } = "MCU_APIP2W_PROFIL";

        /// <summary>
        /// Libellé du champ harvester affiché dans les saisies
        /// </summary>
        [JsonPropertyName("harvesterLabel")]
        public string HarvesterLabel { get; set; }

        /// <summary>
        /// Libellé du champ sector affiché dans les saisies
        /// </summary>
        [JsonPropertyName("sectorLabel")]
        public string SectorLabel { get; set; }


        /// <summary>
        /// Filtre sur les lignes de secteurs
        /// </summary>
        [JsonPropertyName("sectorFilter")]
        public string SectorFilter { get; set; }

        public override async Task LoadParameters(IDalApports dal)
        {
            // When no profile is found, BaseUrl, ApiKey and AdditionalHeaders keep their inherited
            // values.
            var profil = await ManagerFactory.GetManager<IExternalApiManager>().GetFromParameter(dal.Dal, ApiProfileParameterName);
            if (profil != null)
            {
                BaseUrl = profil.Api.URLAPI_AP;
                ApiKey = profil.Api.CLEAPI_AP;
                // A null header list leaves AdditionalHeaders null rather than empty.
                AdditionalHeaders = profil.Headers?.ToDictionary(l => l.NOMHDR_AD, l => l.VALHDR_AD);
            }

            var helper = new ParametersHelper(dal);

            // Labels are read without a year, so only the general row applies; an absent row gives
            // "Exploitant" and "Secteur". SectorFilter is never set here.
            HarvesterLabel = await helper.GetStringParameter("MCU_APIP2W_LIBEXP", defaultValue: "Exploitant");
            SectorLabel = await helper.GetStringParameter("MCU_APIP2W_SECEXP", defaultValue: "Secteur");
        }
    }
}
