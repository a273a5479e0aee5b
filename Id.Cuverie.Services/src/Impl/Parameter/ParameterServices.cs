using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Parameter;
using Id.Cuverie.Services.Parameter;
using BriroDor.Base;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Criteria = Id.Common.Query.Criteria;
using Id.Security.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Id.Common.Mapping;

namespace Id.Cuverie.Services.Impl.Parameter;

/// <summary>
/// Services de paramètres
/// </summary>
[ApiController]
[Route("ParameterServices")]//Nom du module dans l'URL
[ApiExplorerSettings(GroupName = "Parameters")] // Nom du contrôleur dans Swagger
public class ParameterServices : ControllerBase, IParameterServices
{
    private IDalCuverie dal;

    /// <summary>
    /// Constructeur d'injection de dépendance
    /// </summary>
    /// <param name="dal"></param>
    public ParameterServices(IDalCuverie dal)
    {
        this.dal = dal;
    }

    #region paramcat
    /// <summary>
    /// Retourne la liste de tous les paramètres généraux
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    [Route("general/")]
    public async Task<IList<GeneralParameterInfo>> GetAllGeneral()
    {
        return await new ReadingServiceHelper<GeneralParameterInfo, paramcat, uint>().GetAll(dal.Dal);
    }

    /// <summary>
    /// Retourne le paramètre général demandé
    /// </summary>
    /// <param name="id">Identifiant du paramètre souhaité</param>
    /// <param name="index">Index du paramètre si besoin</param>
    /// <returns>Le paramètre demandé</returns>
    [HttpGet]
    [Route("general/{id}/{index?}/")]
    public async Task<GeneralParameterInfo?> GetGeneral(string id, string index = "01")
    {
        // The index is left-padded to two characters, so "1" and "01" both look up "01"; a longer
        // string is not truncated.
        GeneralParameterInfo? entite = await new ReadingServiceHelper<GeneralParameterInfo, paramcat, uint>().
            GetByCode(dal.Dal, new GeneralParameterKey() { Param = id, Index = index.PadLeft(2, '0') });
        if (entite == null)
        {
            throw new DataNotFoundException();
        }
        return entite;
    }

    /// <summary>
    /// Recherche des paramètres généraux
    /// </summary>
    /// <param name="model">Filtre de recherche</param>
    /// <returns>La liste des paramètres généraux recherchés</returns>
    [HttpPost]
    [Route("general/find/")]
    public async Task<IList<GeneralParameterInfo>> FindGeneral(GeneralParameterFilterModel? model)
    {
        IParamcatManager manager = ManagerFactory.GetManager<IParamcatManager>();
        FindOptions opt = new FindOptions();
        GeneralParameterFilter? filter = model?.filter;
        if (!String.IsNullOrEmpty(filter?.Name))
        {
            // When Exact is not supplied the name must match exactly; only an explicit false
            // switches to a prefix search.
            if (filter.Exact ?? true)
                opt.AddCriterion(Criteria.Criteria.Equals(nameof(paramcat.TYPCAT_PC), filter.Name));
            else
                opt.AddCriterion(Criteria.Criteria.StartsWith(nameof(paramcat.TYPCAT_PC), filter.Name));
        }
        if(filter?.Index.HasValue ?? false)
        {
            // The index is stored as two-character text, so the number is formatted as "00" (e.g.
            // 3 becomes "03") to match GetGeneral's padding.
            opt.AddCriterion(Criteria.Criteria.Equals(nameof(paramcat.NUMERO_PC), filter.Index.Value.ToString("00")));
        }
        return await new ReadingServiceHelper<GeneralParameterInfo, paramcat, uint>().GetAllWithOptions(dal.Dal, opt);
    }

    /// <summary>
    /// Mise à jour d'un paramètre général
    /// </summary>
    /// <param name="param">Paramètre Général à mettre à jour</param>
    /// <returns></returns>
    [HttpPost]
    [Route("general/")]
    public async Task SetGeneral(GeneralParameterModel param)
    {
        // Only users with write rights on T_PARGEN may change a general parameter; the check runs
        // before any transaction is opened.
        if(!await Authorization.CanWrite(dal, "T_PARGEN"))
        {
            throw new DataForbiddenException();
        }
        ParametersHelper helper = new ParametersHelper(dal.Dal);
        // The update and commit run inside one transaction; if SetGeneral throws, the commit is
        // never reached.
        await dal.Dal.OpenTransactionAsync();
        await helper.SetGeneral(param.Parameter);
        await dal.Dal.CommitTransactionAsync();
    }
    #endregion paramcat
    #region parutilis

    /// <summary>
    /// Retourne la liste de tous les paramètres de l'utilisateur courant
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    [Route("user/")]
    public async Task<IList<UserParameterInfo>> GetAllUser()
    {
        ReadingServiceHelper<UserParameterInfo, parutilis, uint> helper = new ReadingServiceHelper<UserParameterInfo, parutilis, uint>();
        FindOptions opt = new FindOptions();
        // Restricts the result to the signed-in user's rows, so no user can list another user's
        // parameters.
        opt.AddCriterion(Criteria.Criteria.Equals(nameof(parutilis.CODUTI_UT), LoginValidation.GetCurrentUserCode()));
        return await helper.GetAllWithOptions(dal.Dal, opt);
    }

    /// <summary>
    /// Retourne le paramètre de l'utilisateur demandé
    /// </summary>
    /// <param name="section">Section du paramètre </param>
    /// <param name="motCle">Mot clé </param>
    /// <param name="index">Index du paramètre si besoin</param>
    /// <returns>Le paramètre demandé</returns>
    [HttpGet]
    [Route("user/{section}/{motcle}/{index?}/")]
    public async Task<UserParameterInfo?> GetUser(string section, string motCle, int index = 0)
    {
        // The user code comes from the login, never from the route, so a caller can only read
        // their own parameter.
        string user = LoginValidation.GetCurrentUserCode();
        UserParameterInfo? entite = await new ReadingServiceHelper<UserParameterInfo, parutilis, uint>().
            GetByCode(dal.Dal, new UserParameterKey() { User = user, Section = section, Keyword = motCle, Index = index });
        if (entite == null)
        {
            throw new DataNotFoundException();
        }
        return entite;
    }

    /// <summary>
    /// Recherche des paramètres de l'utilisateur
    /// </summary>
    /// <param name="model">Filtre de recherche</param>
    /// <returns>La liste des paramètres de l'utilisateur recherchés</returns>
    [HttpPost]
    [Route("user/find/")]
    public async Task<IList<UserParameterInfo>> FindUser(UserParameterFilterModel? model)
    {
        IParamcatManager manager = ManagerFactory.GetManager<IParamcatManager>();
        FindOptions opt = new FindOptions();
        // The current-user criterion is always added first, so the optional filters below can only
        // narrow this user's own parameters.
        opt.AddCriterion(Criteria.Criteria.Equals(nameof(parutilis.CODUTI_UT), LoginValidation.GetCurrentUserCode()));
        UserParameterFilter? filter = model?.filter;
        if (!String.IsNullOrEmpty(filter?.Section))
        {
            if (filter.Exact ?? true)
                opt.AddCriterion(Criteria.Criteria.Equals(nameof(parutilis.CODSEC_PU), filter.Section));
            else
                opt.AddCriterion(Criteria.Criteria.StartsWith(nameof(parutilis.CODSEC_PU), filter.Section));
        }
        if (!String.IsNullOrEmpty(filter?.MotCle))
        {
            if (filter.Exact ?? true)
                opt.AddCriterion(Criteria.Criteria.Equals(nameof(parutilis.CODMTC_PU), filter.MotCle));
            else
                opt.AddCriterion(Criteria.Criteria.StartsWith(nameof(parutilis.CODMTC_PU), filter.MotCle));
        }
        // Unlike the general index, the user index is compared as a number with no padding.
        if (filter?.Index.HasValue ?? false)
        {
            opt.AddCriterion(Criteria.Criteria.Equals(nameof(parutilis.INDICE_PU), filter.Index.Value));
        }
        return await new ReadingServiceHelper<UserParameterInfo, parutilis, uint>().GetAllWithOptions(dal.Dal, opt);
    }

    /// <summary>
    /// Mise à jour d'un paramètre de l'utilisateur courant
    /// </summary>
    /// <param name="param">Paramètre de l'utilisateur à mettre à jour</param>
    /// <returns></returns>
    [HttpPost]
    [Route("user/")]
    public async Task SetUser(UserParameterModel param)
    {
        // The transaction opens before the lookup, so the read and the create-or-update share one
        // transaction.
        await dal.Dal.OpenTransactionAsync();
        IUserParameterManager manager = ManagerFactory.GetManager<IUserParameterManager>();
        string user = LoginValidation.GetCurrentUserCode();
        // A missing Index is treated as 0, matching the default index of GetUser.
        parutilis p = (parutilis)manager.GetByCode(dal.Dal, new UserParameterPk()
        {
            User = user,
            Section = param.Param.Section,
            Keyword = param.Param.Keyword,
            Index = param.Param.Index ?? 0
        });
        // If no row exists for this user, section, keyword and index, a new one is built with the
        // same key, so saving either creates or replaces.
        if (p == null)
        {
            p = new parutilis()
            {
                CODUTI_UT = user,
                CODSEC_PU = param.Param.Section,
                CODMTC_PU = param.Param.Keyword,
                INDICE_PU = param.Param.Index ?? 0
            };
        }
        // All four value columns are overwritten on every save, so a value left out of the request
        // replaces what was stored before.
        p.VATEXT_PU = MappingTools.HandleString(param.Param.Value.TextValue); 
        p.VAMONE_PU = param.Param.Value.NumericValue;
        p.VADATE_PU = MappingTools.HandleString(param.Param.Value.DateValue);
        p.VAHEUR_PU = MappingTools.HandleString(param.Param.Value.HourValue);
        await manager.CreateOrUpdateAsync(dal.Dal, p);
        await dal.Dal.CommitTransactionAsync();
    }
    #endregion parutilis
}
