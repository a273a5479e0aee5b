/*
 * Pushes one parcel's harvest status to the remote field API and records in a local transfer row
 * whether the push succeeded. SendParcelAdvancement loads or creates the transfer row, derives the
 * status from the parcel status table, and reads the remote field. It issues a PUT only when the
 * remote status differs. The row's P2WAVC_AT flag is reset to false first and set to true only
 * when the status already matches or the PUT answers 200 or 201. The row is then saved through the
 * dal the handler was built with, so whoever created the handler owns the transaction.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.External.Process2Wine;
using CalreRex.Info.Business.External.Process2Wine.Model;
using static CalreRex.Info.Business.External.Process2Wine.Model.Field;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Service.Caller;
using NLog;
using System.Net;

namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Process2Wine
{
    public class AdvancementInterfaceHandler
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly IDalApports dal;
        /// <summary>
        /// Parameter name handed to the connection pool to select the API profile for this
        /// interface.
        /// </summary>
        private static readonly string ApiProfileParameterName = "MCU_APIP2W_APIITF";

        public AdvancementInterfaceHandler(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Takes a caller from the per-tenant pool, keyed by the profile parameter. It is called
        /// once per send.
        /// </summary>
        private async Task<Process2WineApiCaller> GetCaller()
        {
            return await Process2WineApiConnectionPool.GetInstance(dal.Tenant, ApiProfileParameterName)
                .GetCaller();
        }

        /// <summary>
        /// Permet d'envoyer un avancement de récolte à Process2Wine
        /// </summary>
        public async Task SendParcelAdvancement(ParcelIdentifier identifier)
        {
            // Both lookups run before the try block. A database failure here reaches the caller
            // instead of being logged, and no transfer row is saved.
            Data.Entities.Model.pavctrf transmissionInfo = await GetTransmissionInformations(identifier);
            HarvestStatus status = await GetParcelStatus(identifier);
            try
            {   
                // The flag is reset first so that any failure below, including an exception,
                // leaves the row marked as not transferred when it is saved.
                transmissionInfo.P2WAVC_AT = false;
                Process2WineApiCaller caller = await GetCaller();
                Field entity = await caller.DoGetCall<Field>($"fields/{identifier.ParcelId}");

                // Only the harvest status is changed; the rest of the fetched field is sent back
                // exactly as it was read. No PUT is made when the remote status already matches.
                if (entity.FieldHarvestStatus != status)
                {
                    entity.FieldHarvestStatus = status;
                    BasicBodyRequest<Field> request = new BasicBodyRequest<Field>($"fields/{identifier.ParcelId}", entity, null);
                    Id.Service.Caller.RestResponse response = await caller.Put(request);
                    // A null response or any status other than OK or Created counts as a failure
                    // and leaves the flag false.
                    if (response != null && response.StatusCode.IsOneOf(HttpStatusCode.OK, HttpStatusCode.Created)) 
                    {
                        transmissionInfo.P2WAVC_AT = true;
                    }
                    else
                    {
                        if (response != null)
                        {
                            Logger.Error("Failed to update parcel, returned status code {HttpStatus}, returned message {ResponseMessage}", response.StatusCode, response.Content);
                        }
                        else
                        {
                            Logger.Error($"Failed to update parcel");
                        }
                    }
                }
                else
                {
                    // An unchanged remote status counts as a successful transfer.
                    transmissionInfo.P2WAVC_AT = true;
                }
            }
            catch (Exception ex)
            {
               Logger.Error(ex, "Error while sending parcel advancement for parcel {ParcelId} of year {Year}", identifier.ParcelId, identifier.Year);
            }
            // On met à jour l'état du transfert 
           await ManagerFactory.GetManager<Data.Entities.Manager.HarvestFollowUp.IAdvancementInterfaceTransferManager>().CreateOrUpdateAsync(dal.Dal, transmissionInfo);
        }

        /// <summary>
        /// Permet de récupérer les informations de transfert de l'avancement de récolte pour la parcelle selectionnée
        /// </summary>
        private async Task<Data.Entities.Model.pavctrf> GetTransmissionInformations(ParcelIdentifier identifier)
        {
            // On récupère l'état du transfert de l'avancement de récolte
            Data.Entities.Model.pavctrf transmissionInfo = await ManagerFactory.GetManager<Data.Entities.Manager.HarvestFollowUp.IAdvancementInterfaceTransferManager>()
                .GetQuery(dal.Dal)
                .Where(t => t.ANNEEV_XX == identifier.Year
                && t.IDTVTK_MA == identifier.ParcelId).FirstOrDefaultAsync();

            // A parcel with no transfer row gets a new one with a generated IDTTRF_AT and the flag
            // set to false. The row is stored only when SendParcelAdvancement saves it.
            if (transmissionInfo == null)
            {
                transmissionInfo = new Data.Entities.Model.pavctrf();
                transmissionInfo.IDTTRF_AT = IdGen.GetId();
                transmissionInfo.ANNEEV_XX = identifier.Year;
                transmissionInfo.IDTVTK_MA = identifier.ParcelId;
                transmissionInfo.P2WAVC_AT = false;
            }
            return transmissionInfo;
        }

        /// <summary>
        /// Permet de récupérer l'état de la parcelle selectionnée
        /// </summary>
        private async Task<HarvestStatus> GetParcelStatus(ParcelIdentifier identifier)
        {
            Data.Entities.Model.pmcueta harvestParcel = await ManagerFactory.GetManager<Data.Entities.Manager.HarvestFollowUp.IParcelStatusManager>()
                .GetQuery(dal.Dal).Where(t => t.ANNEEV_XX == identifier.Year
                && t.IDTVTK_ME == identifier.ParcelId).FirstOrDefaultAsync();

            // A parcel with no status row, or with TERMIN_ME false, is reported as ToHarvest. Only
            // a stored row with TERMIN_ME true gives Harvested.
            if (harvestParcel != null && harvestParcel.TERMIN_ME)
            {
                return HarvestStatus.Harvested;
            }
            else
            {
                return HarvestStatus.ToHarvest;
            }
        }
    }
}
