/*
 * Looks up objects in the remote API reached through the caller: a parcel's entity code, a tool by
 * label, and a harvest team by label. Each method builds a request for the campaign given at
 * construction and asks only for the listed fields. It sends the request through the shared caller
 * and decodes the response with a new response reader. The two label searches are limited to the
 * caller's root entity and its descendants, exclude archived records, and throw VinitecaException
 * when nothing comes back.
 */
using System.Text.Json;
using CalreRex.Info.Business.External.Viniteca;
using Id.Service.Caller;

namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Viniteca
{
    internal class VinitecaObjectsHelper
    {
        private VinitecaApiCaller caller;
        /// <summary>
        /// Campaign set on every request; it stays fixed for the lifetime of the helper.
        /// </summary>
        private readonly string campaign;

        public VinitecaObjectsHelper(VinitecaApiCaller caller, string campaign)
        {
            this.caller = caller;
            this.campaign = campaign;
        }

        /// <summary>
        /// Permet de récupérer un ID d'entité dans viniteca grâce à la parcelle
        /// </summary>
        public async Task<string> GetParcelEntity(string parcelId)
        {
            VinitecaRequest request = new VinitecaRequest($"HarvestParcel/{parcelId}");
            // The field list limits the response to the parcel and entity identifiers, and only
            // EntityCode is returned.
            request.AddHeader(VinitecaHeaders.QueryField, "[ \"parcelId\", \"entityCode\" ]");
            request.Campaign = campaign;

            RestResponse response = await caller.Get(request);
            VinitecaResponseReader responseReader = new VinitecaResponseReader();
            return responseReader.AnalyseResponse<HarvestParcel>(request, response).EntityCode;
        }

        /// <summary>
        /// Permet de récupérer la fiche matériel
        /// </summary>
        public async Task<Tool> GetTool(string toolLabel)
        {
            VinitecaRequest request = new VinitecaRequest($"Tool");
            request.AddHeader(VinitecaHeaders.QueryField, "[ \"toolId\", \"toolLabel\" ]");
            // JsonEncodedText escapes the label before it is spliced into the JSON filter, so
            // quotes or backslashes in it keep the filter valid. A null label is searched as an
            // empty string.
            request.AddHeader(VinitecaHeaders.QueryFilter, "{ \"toolLabel\": { \"operator\": \"equals\", \"type\": \"string\", \"value\": \"" + JsonEncodedText.Encode(toolLabel ?? string.Empty).ToString() + "\" } }");
            // The values are lower-cased because bool.ToString returns "True" or "False".
            request.AddHeader(VinitecaHeaders.QueryWithDescendantEntity, true.ToString().ToLower());
            request.AddHeader(VinitecaHeaders.QueryWithArchive, false.ToString().ToLower());
            // Scopes the search to the root entity from the caller's parameters; the descendants
            // header above widens it to that entity's children.
            request.ContextEntities = new[] { caller.Parameters.RootEntity };
            request.Campaign = campaign;

            RestResponse response = await caller.Get(request);
            VinitecaResponseReader responseReader = new VinitecaResponseReader();
            IEnumerable<Tool> toolList = responseReader.AnalyseResponse<IEnumerable<Tool>>(request, response);

            if (toolList == null || toolList.Count() == 0)
            {
                throw new VinitecaException("Cannot find tool with label " + toolLabel);
            }
            // When several tools share the label, the first one returned is used.
            return toolList.First();
        }

        /// <summary>
        /// Permet de récupérer les ID de l'entité et de l'équipe de récolte grâce à son libellé trouvé sur le viniteca
        /// </summary>
        public async Task<HarvestTeam> GetHarvestTeam(string harvestTeamLabel)
        {
            VinitecaRequest request = new VinitecaRequest($"HarvestTeam");
            request.AddHeader(VinitecaHeaders.QueryField, "[ \"id\", \"caption\", \"entityCode\" ]");
            request.AddHeader(VinitecaHeaders.QueryFilter, "{ \"caption\": { \"operator\": \"equals\", \"type\": \"string\", \"value\": \"" + JsonEncodedText.Encode(harvestTeamLabel ?? string.Empty).ToString() + "\" } }");
            request.AddHeader(VinitecaHeaders.QueryWithDescendantEntity, true.ToString().ToLower());
            request.AddHeader(VinitecaHeaders.QueryWithArchive, false.ToString().ToLower());
            request.ContextEntities = new[] { caller.Parameters.RootEntity };
            request.Campaign = campaign;

            RestResponse response = await caller.Get(request);
            VinitecaResponseReader responseReader = new VinitecaResponseReader();
            IEnumerable<HarvestTeam> harvestTeamList = responseReader.AnalyseResponse<IEnumerable<HarvestTeam>>(request, response);

            if (harvestTeamList == null || harvestTeamList.Count() == 0)
            {
                throw new VinitecaException("Cannot find harvest team with label " + harvestTeamLabel);
            }
            // The server filter already matches the caption, but the list is filtered again
            // locally with an exact Equals on HarvestTeamLabel. If no returned team matches
            // exactly, First throws InvalidOperationException instead of VinitecaException.
            return harvestTeamList.Where(x => x.HarvestTeamLabel.Equals(harvestTeamLabel)).First();
        }
    }
}
