/*
 * Answers profile questions for the current user from two lazily loaded queries. The first reads
 * the user's single harvest parameter record, whose PROFIL_CU field holds the primary profile. The
 * second reads every authorized profile row for that user. Each Lazy starts its query on first
 * access, and later callers await the same task, so each query runs at most once per instance.
 * CheckProfile and IsProfile test the primary profile, while HasProfile(step) and
 * IsOneOfAuthorized test the authorized list. All four throw SecurityException when the user has
 * no parameter record.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using BriroDor.Base;
using Id.Security.Base;
using Id.Common.Tools;
using Id.Common.Query.Criteria;
using Id.Common.Query;

namespace CalreRex.Info.Business.HarvestFollowUp.Common;

/// <summary>
/// Gère les profils des utilisateurs
/// </summary>
public class ProfileHelper
{
    private ILanteNiaDal dal;
    private UserContext context;

    /// <summary>
    /// Lazy&lt;Task&gt; caches the task itself, so a failed query stays failed and is rethrown on
    /// each later await for this instance.
    /// </summary>
    private Lazy<Task<putimcu?>> profileHolder;
    private Lazy<Task<IList<putiprf>?>> authorizedProfiles;

    public ProfileHelper(ILanteNiaDal dal, UserContext context)
    {
        this.dal = dal;
        this.context = context;

        profileHolder = new Lazy<Task<putimcu?>>(async () =>
        {
            var mgrPutimcu = ManagerFactory.GetManager<IHarvestFollowUpParameterManager>();
            // The parameter record is looked up with the user name as its code.
            return await mgrPutimcu.GetByCode(this.dal, new HarvestFollowUpParameterPk { Code = context.User }).GetObjectAsync();
        });

        authorizedProfiles = new Lazy<Task<IList<putiprf>?>>(async () =>
        {
            var mgrUsr = ManagerFactory.GetManager<IHarvestFollowUpUserProfilesManager>();
            var options = new FindOptions();
            // Only rows whose CODUTI_UT equals the current user are read.
            options.Where(Criteria.Equals(PutiprfFields.CODUTI_UT, context.User));
            var profiles = mgrUsr.GetAllAsync(this.dal, options);
            return await profiles;
        });
    }

    /// <summary>
    /// Vérifie le profil de l'utilisateur
    /// </summary>
    /// <param name="step"></param>
    /// <returns></returns>
    /// <exception cref="SecurityException"></exception>
    public async Task CheckProfile(WorkflowStep step)
    {
        var pmcu = await profileHolder.Value;

        if (pmcu == null)
        {
            throw new SecurityException("L'utilisateur " + context.User + " n'a pas de profil cueillette");
        }

        // The codes here are fixed strings rather than the enum Description codes used by
        // GetProfileCode, and any step without a case passes with no check.
        switch (step)
        {
            case WorkflowStep.Vignes:
                if (!pmcu.PROFIL_CU.Equals("VIG"))
                {
                    throw new SecurityException("L'utilisateur " + context.User + " doit avoir le profil 'Vignes'");
                }

                break;
            case WorkflowStep.Quai:
                if (!pmcu.PROFIL_CU.Equals("QUA"))
                {
                    throw new SecurityException("L'utilisateur " + context.User + " doit avoir le profil 'Quai'");
                }

                break;
            case WorkflowStep.Depot:
                if (!pmcu.PROFIL_CU.Equals("DEP"))
                {
                    throw new SecurityException("L'utilisateur " + context.User + " doit avoir le profil 'Dépôt'");
                }

                break;
            case WorkflowStep.Administration:
                if (!pmcu.PROFIL_CU.Equals("ADM"))
                {
                    throw new SecurityException("L'utilisateur " + context.User + " doit avoir le profil 'Administration'");
                }

                break;
            case WorkflowStep.Supervision:
                if (!pmcu.PROFIL_CU.Equals("SUP"))
                {
                    throw new SecurityException("L'utilisateur " + context.User + " doit avoir le profil 'Supervision'");
                }

                break;
            case WorkflowStep.Batches:
                if (!pmcu.PROFIL_CU.Equals("LOT"))
                {
                    throw new SecurityException("L'utilisateur " + context.User + " doit avoir le profil 'Lots'");
                }

                break;
        }
    }

    /// <summary>
    /// Vérifie si l'utilisateur à un profil
    /// </summary>
    /// <returns></returns>
    public async Task<bool> HasProfile() => !string.IsNullOrEmpty((await profileHolder.Value)?.PROFIL_CU);

    /// <summary>
    /// Vérifie que l'utilisateur a bien ce profil
    /// </summary>
    /// <param name="step"></param>
    /// <returns></returns>
    public async Task<bool> HasProfile(WorkflowStep step)
    {
        // The user must have a parameter record even though the answer comes only from the
        // authorized list.
        await CheckUserProfile();
        var profiles = await authorizedProfiles.Value;

        var code = GetProfileCode(step);

        // The comparison is an exact, case-sensitive string match; a null list gives false.
        return profiles?.Any(p => p.PROFIL_CU.Equals(code)) ?? false;
    }

    /// <summary>
    /// Vérifie si l'utilisateur courant a un des profils
    /// </summary>
    /// <param name="step"></param>
    /// <returns></returns>
    public async Task<bool> IsOneOfAuthorized(params WorkflowStep[] step)
    {
        await CheckUserProfile();
        var profiles = await authorizedProfiles.Value;
        
        // Returns true at the first step whose code appears among the authorized profiles; an
        // empty argument list returns false.
        foreach (var s in step)
        {
            var code = GetProfileCode(s);
            if (profiles != null && profiles.Any(p => p.PROFIL_CU.Equals(code)))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Vérifie que l'utilisateur a le profil passé en paramètres
    /// </summary>
    /// <param name="step"></param>
    /// <returns></returns>
    public async Task<bool> IsProfile(WorkflowStep step)
    {
        await CheckUserProfile();

        var code = GetProfileCode(step);

        // CheckUserProfile has already thrown when the record is null, so the record is not null
        // here.
        return (await profileHolder.Value)!.PROFIL_CU.Equals(code);
    }

    /// <summary>
    /// The profile code for a step is the Description text of its enum member.
    /// </summary>
    private string GetProfileCode(WorkflowStep step) => Id.Common.Tools.EnumHelper.Description(step);

    private async Task CheckUserProfile()
    {
        if (await profileHolder.Value == null)
        {
            throw new SecurityException("L'utilisateur " + context.User + " n'a pas de profil cueillette");
        }
    }

    /// <summary>
    /// Retourne le profil de l'utilisateur
    /// </summary>
    /// <returns></returns>
    public async Task<WorkflowStep?> GetProfile()
    {
        var profile = await profileHolder.Value;

        // Unlike the check methods, this returns null instead of throwing when the user has no
        // parameter record.
        if (profile == null) return null;

        return EnumHelper.ToEnum<WorkflowStep>(profile.PROFIL_CU);
    }

    /// <summary>
    /// Retourne les paramètres de l'utilisateur
    /// </summary>
    /// <returns></returns>
    public async Task<putimcu?> GetParameters()
    {
        return await profileHolder.Value;
    }
}
