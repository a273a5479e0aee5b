/*
 * ASP.NET Core controller that reads parameter values and updates one user setting. It reads a
 * global or per-user parameter for an optional year, the tenant's module list, the general
 * settings, and the current user's harvest follow-up parameters, and it can change that user's
 * default harvest profile. Each action gets a manager from ManagerFactory and passes it the data
 * access handle from the injected IDalApports. The single-value lookups throw
 * DataNotFoundException when nothing matches. The profile update checks that the profile belongs
 * to the user before it writes inside a transaction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.Parameters;
using CalreRex.Info.Service.Parameters;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Security.Base;
using Id.Service.Base;

using Microsoft.AspNetCore.Mvc;

using Swashbuckle.AspNetCore.Annotations;

using ParameterInfo = CalreRex.Info.Model.Base.ParameterInfo;

namespace CalreRex.Info.Service.Impl.Parametres
{
  /// <summary>
  /// Service for parameters module.
  /// </summary>
  [ApiController]
  [Route("ParametreServices")]
  [ApiExplorerSettings(GroupName = "Parameters")]
  public class ParameterServices : ControllerBase, IParameterServices
  {
    /// <summary>
    /// Supplies Dal, the handle that managers query and that opens and commits transactions, and
    /// Tenant, which selects the ModulesManager instance.
    /// </summary>
    private IDalApports dal;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="dal">DAL object.</param>
    public ParameterServices(IDalApports dal)
    {
      this.dal = dal;
    }
    
    /// <summary>
    /// Gets an parameter value.
    /// </summary>
    /// <param name="param">The code of the parameter.</param>
    /// <param name="annee">The code of the year.</param>
    [HttpGet, Route("parametre/{param}/{annee?}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<CalreRex.Info.Model.Parameters.ParameterInfo> Get(string param, string? annee = null)
    {
      // Each request asks the static factory for its manager; the controller keeps no manager as a
      // field.
      var manager = BriroDor.Base.ManagerFactory.GetManager<IParameterManager>();

      var findOptions = new FindOptions();
      // The year list holds the requested year and the empty string, so a year-specific row and a
      // year-independent row can both match. When annee is null or empty, both entries are "" and
      // only the year-independent row matches.
      findOptions.AddCriterion(Criteria.And(
        Criteria.Equals("CODPAR_PG", param),
        Criteria.In("ANNEEV_XX", [string.IsNullOrEmpty(annee) ? "" : annee, ""])));
      // An empty user code limits the result to the general value, not any user's own value.
      findOptions.AddCriterion(Criteria.Equals("CODUTI_UT", ""));
      // Only res[0] is returned, so this ordering decides whether a year-specific row or the
      // empty-year row wins when both exist.
      findOptions.AddToOrderBy(new SortInstruction("ANNEEV_XX", true));

      var res = await manager.GetAllAsync(this.dal.Dal, findOptions);
      // A null or empty result becomes the documented 404.
      if (res is null || res.Count == 0) throw new DataNotFoundException();

      return MapperFacade.Map<ppargen, CalreRex.Info.Model.Parameters.ParameterInfo>(res[0]);
    }

    /// <summary>
    /// Gets an parameter value.
    /// </summary>
    /// <param name="param">The code of the parameter.</param>
    /// <param name="annee">The code of the year.</param>
    [HttpGet, Route("parametre/utilisateur/{param}/{annee?}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<CalreRex.Info.Model.Parameters.ParameterInfo> GetUserParameter(string param, string? annee = null)
    {
      var manager = BriroDor.Base.ManagerFactory.GetManager<IParameterManager>();

      var findOptions = new FindOptions();
      // The user code sits inside the same And as the parameter code, so only the current user's
      // rows match. There is no fallback to the general value; if the user has no row, the call
      // fails with 404.
      findOptions.AddCriterion(Criteria.And(
        Criteria.Equals("CODPAR_PG", param),
        Criteria.In("ANNEEV_XX", [string.IsNullOrEmpty(annee) ? "" : annee, ""]),
        Criteria.Equals("CODUTI_UT", LoginValidation.GetCurrentUserCode())));
      findOptions.AddToOrderBy(new SortInstruction("ANNEEV_XX", true));

      var res = await manager.GetAllAsync(this.dal.Dal, findOptions);
      if (res is null || res.Count == 0) throw new DataNotFoundException();

      return MapperFacade.Map<ppargen, CalreRex.Info.Model.Parameters.ParameterInfo>(res[0]);
    }

    /// <summary>
    /// Get modules type.
    /// </summary>
    [HttpGet("modules/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<string>> GetModules()
    {
      // The modules manager is resolved per tenant, so each tenant can see a different module
      // list.
      var manager = await ModulesManager.GetInstance(this.dal.Tenant);

      return manager.GetModules();
    }

    /// <summary>
    /// Gets the general settings.
    /// </summary>
    [HttpGet("parametres/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ParameterInfo> GetSettings()
    {
      // The settings object is assembled by hand from several parameters, not mapped from a single
      // row.
      var param = new ParameterInfo();

      var yearManager = BriroDor.Base.ManagerFactory.GetManager<IYearManager>();
      var managerParticularite = BriroDor.Base.ManagerFactory.GetManager<IParameterManager>();

      var annee = await yearManager.GetCurrent(this.dal.Dal);

      // Every TIER_PART parameter defines one custom data slot for third parties.
      var particularites = await managerParticularite.GetAllParameters(this.dal.Dal, "TIER_PART", null);

      var moduleSolrinex = await managerParticularite.GetParameter(this.dal.Dal, "MODULE_LIENSGRT", null);

      // Starts as an empty list, so a tenant with no TIER_PART rows gets an empty list, not null.
      param.ThirdCustomData = new List<CustomDataDefinition>();

      foreach (var particularite in particularites)
      {
        var customData = new CustomDataDefinition();
        // The slot number comes from the two characters at positions 9 and 10 of the code. For
        // example, a code whose tenth and eleventh characters are "03" gives slot 3. A code
        // shorter than 11 characters, or non-digits at those positions, makes this line throw.
        customData.CustomDataNumber = int.Parse(particularite.CODPAR_PG.Substring(9, 2));

        // VALEUR_PG is tab-separated: field 0 is the active flag, where "0" means inactive and any
        // other value means active, and field 2 is the label. Field 1 is not read here. At least
        // three fields are needed.
        var splitValue = particularite.VALEUR_PG.Split('\t');
        customData.Active = !splitValue[0].Equals("0");
        customData.Label = splitValue[2];

        param.ThirdCustomData.Add(customData);
      }

      // The year comes from the year manager's current year, not from a request argument.
      param.CurrentYear = annee;

      // Any value other than "0" turns the linking module on. moduleSolrinex is dereferenced directly,
      // so a missing MODULE_LIENSGRT parameter is not handled here.
      param.ModuleSolrinex = !moduleSolrinex.VALEUR_PG.Equals("0");

      return param;
    }

    /// <summary>
    /// Get user harvest follow up parameters.
    /// </summary>
    [HttpGet, Route("parametre/utilisateur/cueillette/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<PickingParameterInfo?> GetPickingUserParameter()
    {
      var manager = await ModulesManager.GetInstance(this.dal.Tenant);

      // The module check runs before any harvest data is read.
      manager.CheckModule("MCU");

      var parameterManager = BriroDor.Base.ManagerFactory.GetManager<IHarvestFollowUpParameterManager>();
      // The harvest parameter row is keyed by the logged-in user's code and is read synchronously.
      putimcu? res = parameterManager.GetByCode(this.dal.Dal, new HarvestFollowUpParameterPk() { Code = LoginValidation.GetCurrentUserCode() });
      if (res is null) throw new DataNotFoundException();

      PickingParameterInfo param = MapperFacade.Map<putimcu, PickingParameterInfo>(res)!;

      var profilManager = BriroDor.Base.ManagerFactory.GetManager<IHarvestFollowUpUserProfilesManager>();

      var loginFilter = new FindOptions();
      // The profile lookup uses the user code stored on the row just found.
      loginFilter.AddCriterion(Criteria.Equals(PutiprfFields.CODUTI_UT, res.CODUTI_UT));

      // Only profile codes are projected. A user with no profile rows gets an empty list.
      param.PossibleProfils = await profilManager.GetQuery(this.dal.Dal, loginFilter).Select(x => x.PROFIL_CU).ToListAsync();

      return param;
    }

    /// <summary>
    /// Set user harvest follow up default profile.
    /// </summary>
    [HttpPut, Route("parametre/utilisateur/cueillette/profile/{profil}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task SetPickingUserProfile(string profil)
    {
      var profilUserManager = BriroDor.Base.ManagerFactory.GetManager<IHarvestFollowUpUserProfilesManager>();

      var profilUserFilter = new FindOptions();
      profilUserFilter.AddCriterion(Criteria.Equals(PutiprfFields.CODUTI_UT, LoginValidation.GetCurrentUserCode()));
      profilUserFilter.AddCriterion(Criteria.Equals(PutiprfFields.PROFIL_CU, profil));

      // The profile is accepted only if a profile row pairs it with the current user. This keeps
      // the default profile within the user's allowed set.
      if (await profilUserManager.CheckIfExistsAsync(this.dal.Dal, profilUserFilter))
      {
        // Opens transaction
        await this.dal.Dal.OpenTransactionAsync();

        // The update below writes the full row back with only PROFIL_CU changed.
        var parameterManager = BriroDor.Base.ManagerFactory.GetManager<IHarvestFollowUpParameterManager>();
        // This is the same lookup as in GetPickingUserParameter, with the same null check that
        // turns a missing row into a 404. It runs inside the open transaction.
        putimcu res = parameterManager.GetByCode(this.dal.Dal, new HarvestFollowUpParameterPk() { Code = LoginValidation.GetCurrentUserCode() });
        if (res is null) throw new DataNotFoundException();

        // The new default replaces whatever profile was stored before.
        res.PROFIL_CU = profil;

        // Updates the user parameters.
        await parameterManager.UpdateAsync(this.dal.Dal, res);

        // Commits transaction.
        await this.dal.Dal.CommitTransactionAsync();
      }
      else
      {
        // A profile not linked to the current user is rejected with a validation error, and no
        // transaction is opened.
        throw new DataValidationException($"Le code profil {profil} n'est pas disponible pour l'utilisateur courant.");
      }
    }
  }
}
