using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Rights;

/// <summary>
/// Classe contenant les informations des droits d'accès d'un utilisateur.
/// </summary>
public class EntityRights
{
    /// <summary>
    /// The dal and context are held for the object's lifetime; rights lists are cached inside the
    /// context, not here.
    /// </summary>
    private readonly ILanteNiaDal Dal;
    private readonly UserContext Context;

    public EntityRights(ILanteNiaDal dal, UserContext context)
    {
        Context = context;
        Dal = dal;
    }

    /// <summary>
    /// Renvoi la valeur indiquant si l'utilisateur a accès à la soc donnée, ou non.
    /// </summary>
    /// <param name="soc">Code de la société.</param>
    /// <returns>True si l'utilisateur a accès à la société, sinon false.</returns>
    public async Task<bool> HasCompany(string soc)
    {
        // Without company restrictions every company is allowed, and no rights are loaded.
        if(!Context.WithRestrictionOnCompanies())
        {
            return true;
        }

        // Rights are read once and cached under "societes"; later calls reuse that list until the
        // context drops it.
        if(!Context.Context.ContainsKey("societes"))
        {
            await FillCompaniesRights();
        }
        // "@" stands for every company, so a list holding it grants any code.
        return (Context["societes"] as List<string>).Find(x => x.Equals(soc) || x.Equals("@")) is not null;
    }

    /// <summary>
    /// Indique si l'utilisateur a accès à toutes les sociétés.
    /// </summary>
    /// <returns>True si l'utilisateur a accès à toutes les sociétés, sinon false.</returns>
    public async Task<bool> HasAllCompanies()
    {
        if(!Context.WithRestrictionOnCompanies())
        {
            return true;
        }

        if(!Context.Context.ContainsKey("societes"))
        {
            await FillCompaniesRights();
        }
        return (Context["societes"] as List<string>).Find(x => x.Equals("@")) is not null;
    }

    /// <summary>
    /// Renvoi la liste des codes de sociétés accessibles avec les droits actuels.
    /// </summary>
    /// <returns>Une liste de code de sociétés.</returns>
    public async Task<IList<string>> GetAuthorizedCompanies()
    {
        // Loads the rights first, even though HasAllCompanies may return early when companies are
        // not restricted.
        if(!Context.Context.ContainsKey("societes"))
        {
            await FillCompaniesRights();
        }

        // When every company is allowed, the real company codes are returned rather than the "@"
        // marker.
        if(await HasAllCompanies())
        {
            return await GetAllCompanies();
        }
        return Context["societes"] as List<string>;
    }

    /// <summary>
    /// Remplit le dictionnaire avec les valeurs des sociétés accessibles.
    /// </summary>
    private async Task FillCompaniesRights()
    {
        var companies = new List<string>();

        // Only restricted users get an explicit list; every other level gets the "@" marker for
        // all companies.
        if(Context.Level == UserLevel.User)
        {
            // retrouver les droits sociétés pour cet utilisateur
            var rights = await ManagerFactory.GetManager<IParamAccessManager>()
                .GetCompanyRights(Dal, Context);

            foreach(var right in rights)
            {
                companies.Add(right.CODDON_AC);
            }
        }
        else
        {
            companies.Add("@");
        }
        // An empty list is still cached, so a restricted user with no rights is not queried again
        // and is refused everywhere.
        Context["societes"] = companies;
    }

    public async Task<IList<string>> GetAllCompanies(CompanyTypeFilter? type = null)
    {
        if(!Context.Context.ContainsKey("societes"))
        {
            await FillCompaniesRights();
        }

        var companies = Context["societes"] as List<string>;
        // No rights means null, not an empty list, so callers must check for null.
        if(companies is null || companies.Count == 0)
        {
            return null;
        }

        var manager = ManagerFactory.GetManager<ICompanyManager>();
        var options = new FindOptions();
        if(type.HasValue)
        {
            // Any filter value other than ManagementCompany selects paying companies through
            // SOCPAI_SO.
            if(type == CompanyTypeFilter.ManagementCompany)
            {
                options.AddCriterion(Criteria.Equals("SOCGES_SO", true));
            }
            else
            {
                options.AddCriterion(Criteria.Equals("SOCPAI_SO", true));
            }
        }

        // Restricts the query to the cached codes only when the list lacks "@".
        if(!await HasAllCompanies())
        {
            options.AddCriterion(Criteria.In("CODSOC_SO", companies));
        }

        return await manager.GetAllCodes(Dal, options);
    }

    /// <summary>
    /// Renvoi la valeur indiquant si l'utilisateur a accès au centre donné, ou non.
    /// </summary>
    /// <param name="cnt">Code du centre.</param>
    /// <returns>True si l'utilisateur a accès au centre, sinon false.</returns>
    public async Task<bool> HasCenter(string cnt)
    {
        // Without center restrictions every center is allowed, and no rights are loaded.
        if(!Context.WithRestrictionOnCenters())
        {
            return true;
        }

        // Center rights are cached under "centres", separately from company rights.
        if(!Context.Context.ContainsKey("centres"))
        {
            await FillCentersRights();
        }
        // "@" stands for every center, so a list holding it grants any code.
        return (Context["centres"] as List<string>).Find(x => x.Equals(cnt) || x.Equals("@")) is not null;
    }

    /// <summary>
    /// Indique si l'utilisateur a accès à tous les centres.
    /// </summary>
    /// <returns>True si l'utilisateur a accès à tous les centres, sinon false.</returns>
    public async Task<bool> HasAllCenters()
    {
        if(!Context.WithRestrictionOnCenters())
        {
            return true;
        }

        if(!Context.Context.ContainsKey("centres"))
        {
            await FillCentersRights();
        }
        return (Context["centres"] as List<string>).Find(x => x.Equals("@")) is not null;
    }

    /// <summary>
    /// Renvoi la liste des codes de centres accessibles avec les droits actuels.
    /// </summary>
    /// <returns>Une liste de code de centres.</returns>
    public async Task<IList<string>> GetAuthorizedCenters()
    {
        if(!Context.Context.ContainsKey("centres"))
        {
            await FillCentersRights();
        }

        // When every center is allowed, the real center codes are returned rather than "@".
        if(await HasAllCenters())
        {
            return await GetAllCenters();
        }
        return Context["centres"] as List<string>;
    }

    /// <summary>
    /// Remplit le dictionnaire avec les valeurs des centres accessibles.
    /// </summary>
    private async Task FillCentersRights()
    {
        var centers = new List<string>();

        // Only restricted users get an explicit list; other levels get "@" for every center.
        if(Context.Level == UserLevel.User)
        {
            // retrouver les droits centres pour cet utilisateur
            var rights = await ManagerFactory.GetManager<IParamAccessManager>()
                .GetCenterRights(Dal, Context);

            foreach(var right in rights)
            {
                centers.Add(right.CODDON_AC);
            }
        }
        else
        {
            centers.Add("@");
        }
        // An empty list is still cached, so a restricted user with no center rights is refused
        // every center without another query.
        Context["centres"] = centers;
    }

    public async Task<IList<string>> GetAllCenters()
    {
        if(!Context.Context.ContainsKey("centres"))
        {
            await FillCentersRights();
        }

        var centres = Context["centres"] as List<string>;
        // No center rights means null, not an empty list.
        if(centres is null || centres.Count == 0)
        {
            return null;
        }

        var manager = ManagerFactory.GetManager<ICenterManager>();
        var options = new FindOptions();

        // Filters by the cached center codes only when the list lacks "@".
        if(!await HasAllCenters())
        {
            options.AddCriterion(Criteria.In("CODCEN_CN", centres));
        }

        return await manager.GetCenterCodes(Dal, options);
    }
}
