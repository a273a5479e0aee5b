using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Base;
using CalreRex.Data.Base.Business.Rights;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Service.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Security.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp;
/// <summary>
/// API REST du service e-app Apports DroitsDonneeCueillette
/// </summary>
[ApiController]
[Route("DroitDonneeCueilletteServices")]
[ApiExplorerSettings(GroupName="Harvest follow up")]
public class HarvestFollowUpDataRightServices : ControllerBase, IHarvestFollowUpDataRightServices
{
    /// <summary>
    /// DAL base interface.
    /// </summary>
    private IDalBase dalBase;

    /// <summary>
    /// DAL interface.
    /// </summary>
    private IDalApports dal;

    /// <summary>
    /// Classe HarvestFollowUpDataRightServices
    /// </summary>
    /// <param name="dalBase">Interface DAL</param>
    /// <param name="dal">Interface DAL</param>
    public HarvestFollowUpDataRightServices(IDalBase dalBase, IDalApports dal)
    {
            this.dalBase = dalBase;
        this.dal = dal;
    }

    ///<summary>Read all <see cref="DataAccessRightInfo" /></summary>
    ///<response code="200">Any result</response>
    ///<response code="405">Api key or user token is invalid / expired</response>
    ///<response code="501">Error happened in request treatment</response>
    [HttpGet]
    [Route("{profil?}/{data?}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", Type=typeof(BusinessError))]
    public async Task<IList<DataAccessRightInfo>> Get(string profil = null, string data = null)
    {
        // The third type argument is uint, unlike the string identifiers used in DeleteData, so
        // keep it matched to the entity key type.
        var helper = new ReadingServiceHelper<DataAccessRightInfo, pdrdcue, uint>();
        // Same filter as Delete: no profile means every right is read, and a data code alone is
        // ignored.
        var options = CreateOptions(profil, data);
        return await helper.GetAllWithOptions(dal.Dal, options);
    }

    ///<summary>Deletes all <see cref="DataAccessRightInfo" /></summary>
    ///<response code="200">Entity is deleted</response>
    ///<response code="403">If deletion access is refused</response>
    ///<response code="405">Api key or user token is invalid / expired</response>
    ///<response code="501">Error happened in request treatment</response>
    [HttpDelete]
    [Route("{profil?}/{data?}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(403, "If deletion access is refused")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
    public async Task Delete(string profil = null, string data = null)
    {
        // The deletion right is checked before any filter is built, so a refused caller never
        // reaches the manager.
        var authorizationEvaluator = new AuthorizationEvaluator(dalBase);
        string userCode = LoginValidation.GetCurrentUserCode();
        await authorizationEvaluator.CheckDeletionGranted(userCode, "VITPRE", "PT_DRDCUE");

        var manager = ManagerFactory.GetManager<IDataAccessRightManager>();
        // With no profile this filter is empty, so the call removes every data-access right; a
        // data code without a profile is ignored.
        var options = CreateOptions(profil, data);
        await dal.Dal.OpenTransactionAsync();
        await manager.DeleteAllAsync(dal.Dal, options);
        await dal.Dal.CommitTransactionAsync();
    }

    ///<summary>Creates or updates all <see cref="DataAccessRightInfo" /> and encsures previous data were deleted</summary>
    ///<param name="model">CreateDroitsDonneeCueilletteModel model</param>
    ///<returns></returns>
    ///<response code="200">Entities are modified</response>
    ///<response code="403">If creation/modification access is refused, or deletion access is refused if some deleteData are provided</response>
    ///<response code="405">Api key or user token is invalid / expired</response>
    ///<response code="501">Error happened in request treatment</response>
    [HttpPost]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(403, "If creation/modification access is refused, or deletion access is refused if some deleteData are provided")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
    public async Task CreateUpdate(CreateDroitsDonneeCueilletteModel model)
    {
        // Vérification droits d'accès
        AuthorizationEvaluator authorizationEvaluator = new AuthorizationEvaluator(dalBase);
        string userCode = LoginValidation.GetCurrentUserCode();
        await authorizationEvaluator.CheckModificationGranted(userCode, "VITPRE", "PT_DRDCUE");
        // The deletion right is required only when the caller lists explicit deletions; the
        // implicit deletions added below from model.Data need only the modification right.
        if (model.Deletions != null && model.Deletions.Count > 0)
        {
            await authorizationEvaluator.CheckDeletionGranted(userCode, "VITPRE", "PT_DRDCUE");
        }
        // The transaction opens after the permission checks, so a refused caller never starts one;
        // the deletes and inserts below then commit together.
        await dal.Dal.OpenTransactionAsync();
        // s'il n'y a pas de data a effacer, on utilise simplement les data pour effacer les existants
        if (model.Deletions == null)
        {
            // An empty list is created here because the loop below appends to it, so Deletions
            // must not be null.
            model.Deletions = new List<DataAccessRightHeaderInfo>();
        }
        // On efface les données correspondant s'il y en avait d'existantes
        foreach(DataAccessRightInfo dataAccessRightInfo in model.Data)
        {
            // Each incoming right first deletes every existing right with the same profile and
            // data code, which turns the insert into a replace. If both fields are empty,
            // DeleteData adds no criterion for that entry.
            model.Deletions.Add(new DataAccessRightHeaderInfo
            {
                Profile = dataAccessRightInfo.Profile,
                DataCode = dataAccessRightInfo.DataCode
            });
        }
        // Deletes run before the insert, otherwise the rows just created would match the
        // profile/data criteria and be removed again.
        await DeleteData(model.Deletions);
        // On insere tout ce qui arrive
        var entities = MapperFacade.MapList<DataAccessRightInfo, pdrdcue>(model.Data);
        // ToList is needed so that ForEach can assign a fresh identifier to each mapped entity
        // before it is stored.
        entities.ToList().ForEach(x => x.IDTDRD_DC = IdGen.GetId());
        await ManagerFactory.GetManager<IDataAccessRightManager>().CreateAllAsync(dal.Dal, entities);
        await dal.Dal.CommitTransactionAsync();
    }

    /// <summary>
    /// Method to delete the DataAccessRight identify by entry
    /// </summary>
    /// <param name="deleteData">collection of DataAccessRightHeaderInfo, header informations to remove</param>
    /// <returns>Task</returns>
    private async Task DeleteData(IList<DataAccessRightHeaderInfo> deleteData)
    {
        // Null or empty input returns before any manager call, so no query runs.
        if (deleteData == null || deleteData.Count == 0) return;
        // chaque droit peur etre selectionne dans 4 modes differents :
        // - si identifier present, on efface le droit correspondant
        // - si profile et data present, on efface tous les droits pour le couple profile/data
        // - si profile present, on efface tous les droits pour le profile
        // - si data present, on efface tous les droits pour la data
        var manager = ManagerFactory.GetManager<IDataAccessRightManager>();

        // pour limiter la taille des criteres de selections, on pourrait recevoir deux cents elements a effacer par exemple
        // on devrait alors generer 200 criteres, multiplier par le nombre d'elements dans le mapping ca peut devenir enorme
        // on fait donc des flushs reguliers au dela d'un certain nombre
        IList<IQueryCriterion> crits = new List<IQueryCriterion>();
        foreach (DataAccessRightHeaderInfo elt in deleteData)
        {
            // The checks run in order of precedence: an identifier wins over profile and data
            // code, so an entry carrying all three deletes only that one row.
            if (!string.IsNullOrEmpty(elt.Identifier))
            {
                crits.Add(Criteria.Equals("IDTDRD_DC", elt.Identifier));
            }
            else if (!string.IsNullOrEmpty(elt.Profile) && !string.IsNullOrEmpty(elt.DataCode))
            {
                crits.Add(Criteria.And(Criteria.Equals("CODPRF_DC", elt.Profile), Criteria.Equals("CODDON_DC", elt.DataCode)));
            }
            else if (!string.IsNullOrEmpty(elt.Profile))
            {
                crits.Add(Criteria.Equals("CODPRF_DC", elt.Profile));
            }
            else if (!string.IsNullOrEmpty(elt.DataCode))
            {
                crits.Add(Criteria.Equals("CODDON_DC", elt.DataCode));
            }

            // Criteria are sent in batches of 20, each batch OR-ed into one delete. For example,
            // 45 entries run as 20 + 20 + 5.
            if (crits.Count == 20)
            {
                await FlushDelete(manager, crits);
                crits = new List<IQueryCriterion>();
            }
        }
        // This sends the last partial batch. FlushDelete skips an empty list, which happens when
        // the count was an exact multiple of 20 or when no entry matched a mode.
        await FlushDelete(manager, crits);
    }

    private async Task FlushDelete(IDataAccessRightManager manager, IList<IQueryCriterion> crits)
    {
        if(crits != null && crits.Count > 0)
        {
            var options = new FindOptions();
            // The criteria are combined with OR, so a row that matches any one entry in the batch
            // is deleted.
            options.AddCriterion(Criteria.Or(crits));
            await manager.DeleteAllAsync(dal.Dal, options);
        }
    }

    /// <summary>
    /// Method to create find options depending on profile and data.
    /// </summary>
    /// <param name="profil">parameter profil.</param>
    /// <param name="data">data profil.</param>
    /// <returns>FindOptions, the find options created.</returns>
    private FindOptions CreateOptions(string profil, string data)
    {
        var options = new FindOptions();

        // The data code applies only when a profile is given; a data code by itself does not
        // filter.
        if(!string.IsNullOrEmpty(profil))
        {
            options.AddCriterion(Criteria.Equals("CODPRF_DC", profil));
            if(!string.IsNullOrEmpty(data))
            {
                options.AddCriterion(Criteria.Equals("CODDON_DC", data));
            }
        }

        return options;
    }
}
