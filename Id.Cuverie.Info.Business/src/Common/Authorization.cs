/*
 * Decides what a user may do on a named option and turns that decision into booleans or
 * exceptions. Evaluate loads the user record and gives full rights to users at level 1 or lower
 * and to the SUPERVISOR code. For everyone else it looks for an access row for the user, then for
 * the user's group. The static helpers build a new Authorization for each call and read one flag
 * of the resulting Rights. The overloads without a user name use the current login, and the Check
 * and Check...Granted methods throw instead of returning false.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Manager.User;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Exceptions.Data;
using BriroDor.Base;
using Id.Security.Base;

namespace Id.Cuverie.Info.Business.Common;

/// <summary>
/// Result of one evaluation; the flag setters are internal, so code outside this assembly can only
/// read them.
/// </summary>
public class Rights
{
    public string Option { get; set; }
    public bool Granted { get; internal set; }
    public bool CanWrite { get; internal set; }
    public bool CanDelete { get; internal set; }
}

public class Authorization
{
    private static readonly String SUPERVISOR = "SUPERVISOR";

    /// <summary>
    /// ALL_RIGHTS and NO_RIGHTS are single shared instances returned to every caller, so their
    /// flags must not be changed after they are handed out.
    /// </summary>
    private static readonly Rights ALL_RIGHTS = new Rights() { Granted = true, CanWrite = true, CanDelete = true };
    private static readonly Rights NO_RIGHTS = new Rights() { Granted = false, CanWrite = false, CanDelete = false };
    private IDalCuverie dal;

    public Authorization(IDalCuverie dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Example: an unknown code throws SecurityException. A level-2 user with no own row but group
    /// "G1" gets the rights of the "G" row for G1 on this option, or NO_RIGHTS if that row is
    /// absent.
    /// </summary>
    public async Task<Rights> Evaluate(string user, string option)
    {
        IUserManager manager = ManagerFactory.GetManager<IUserManager>();
        utilis? ut = await manager.GetByCode(dal.Dal, new UserPk() { Code = user}).GetObjectAsync();
        if (ut == null)
        {
            throw new SecurityException("Invalid login");
        }
        // Only a level above 1 combined with a code other than SUPERVISOR reaches the per-option
        // lookup. The comparison is case-sensitive, so a level-2 user coded "supervisor" is still
        // looked up.
        if (ut.NIVEAU_UT > 1 && !ut.CODUTI_UT.Equals(SUPERVISOR))
        {
            IParamAccessManager accesManager = ManagerFactory.GetManager<IParamAccessManager>();
            // The user's own row (type "U") takes precedence. The group row (type "G", keyed by
            // the group code) is read only when no user row exists and the group code is neither
            // null nor empty.
            acces? userAccess = await accesManager.GetByCode(dal.Dal, new ParamAccessPk() {Type = "U", User = ut.CODUTI_UT, Option = option }).GetObjectAsync();
            if (userAccess == null && ut.CODGRP_GR != null && ut.CODGRP_GR != "")
            {
                 userAccess = await accesManager.GetByCode(dal.Dal, new ParamAccessPk() {Type = "G", User = ut.CODGRP_GR, Option = option }).GetObjectAsync();
            }
            if (userAccess == null)
            {
                return NO_RIGHTS;
            }
            // A found row always grants access. Write and delete each need exactly "O" in their
            // column; e.g. DMODIF_AC "O" with DSUPPR_AC "N" gives Granted and CanWrite but not
            // CanDelete.
            return new Rights() {Granted = true, CanWrite = userAccess.DMODIF_AC.Equals("O"), CanDelete = userAccess.DSUPPR_AC.Equals("O")};
        }

        return ALL_RIGHTS;
    }

    /// <summary>
    /// Each call re-reads the user and access rows through a new instance, and a SecurityException
    /// from Evaluate propagates to every helper built on this.
    /// </summary>
    public static async Task<Rights?> GetRights(IDalCuverie dal, string user, string option)
    {
        Authorization authorization = new Authorization(dal);
        return await authorization.Evaluate(user, option);
    }

    public static async Task<bool> CanAccess(IDalCuverie dal, string user, string option)
    {
        Rights? rights = await GetRights(dal, user, option);
        if (rights == null)
        {
            return false;
        }
        return rights.Granted;
    }

    public static async Task<bool> CanWrite(IDalCuverie dal, string user, string option)
    {
        Rights? rights = await GetRights(dal, user, option);
        if (rights == null)
        {
            return false;
        }
        // Both flags must hold, and the delete variant below follows the same pattern.
        return rights.Granted && rights.CanWrite;
    }

    public static async Task<bool> CanDelete(IDalCuverie dal, string user, string option)
    {
        Rights? rights = await GetRights(dal, user, option);
        if (rights == null)
        {
            return false;
        }
        return rights.Granted && rights.CanDelete;
    }

    /// <summary>
    /// Passes only AccessType.Access, so only Granted is tested, and a refusal throws
    /// UnauthorizedException instead of returning false.
    /// </summary>
    public static async Task<bool> Check(IDalCuverie dal, string user, string option)
    {
        return await Check(dal, user, option, AccessType.Access);
    }

    /// <summary>
    /// access is tested bitwise as a flag set, so a value combining Write and Delete requires both
    /// rights. The messages separate no access at all from insufficient access.
    /// </summary>
    private static async Task<bool> Check(IDalCuverie dal, string user, string option, AccessType access)
    {
        Rights? rights = await GetRights(dal, user, option);
        if (rights == null)
        {
            throw new UnauthorizedException("Can't access to option " + option);
        }
        if (!rights.Granted)
        {
            throw new UnauthorizedException("Can't access to option " + option);
        }
        if ((access & AccessType.Write) != 0 && !rights.CanWrite)
        {
            throw new UnauthorizedException("Insufficient access to option " + option);
        }
        if ((access & AccessType.Delete) != 0 && !rights.CanDelete)
        {
            throw new UnauthorizedException("Insufficient access to option " + option);
        }
        return true;
    }

    public static async Task<bool> Check(IDalCuverie dal, string option)
    {
        // Without a current login the call throws before any database read; the same holds for the
        // CanWrite and CanDelete overloads below.
        UserLogin? login = LoginValidation.GetCurrentUser();

        if (login == null)
        {
            throw new UnauthorizedException("User is not connected");
        }
        return await Check(dal, login.UserId, option);
    }

    public static async Task<bool> CanWrite(IDalCuverie dal, string option)
    {
        UserLogin? login = LoginValidation.GetCurrentUser();

        if (login == null)
        {
            throw new UnauthorizedException("User is not connected");
        }
        return await CanWrite(dal, login.UserId, option);
    }

    public static async Task<bool> CanDelete(IDalCuverie dal, string option)
    {
        UserLogin? login = LoginValidation.GetCurrentUser();

        if (login == null)
        {
            throw new UnauthorizedException("User is not connected");
        }
        return await CanDelete(dal, login.UserId, option);
    }

    /// <summary>
    /// These instance checks use the dal given to the constructor and raise DataForbiddenException,
    /// unlike the static Check, which raises UnauthorizedException.
    /// </summary>
    public async Task CheckAccessGranted(string user, string option)
    {
        if (!await CanAccess(dal, user, option))
        {
            throw new DataForbiddenException("L'accès à l'option " + option + " est interdite pour l'utilisateur " + user);
        }
    }

    public async Task CheckDeletionGranted(string user, string option)
    {
        if (!await CanDelete(dal, user, option))
        {
            throw new DataForbiddenException("L'accès à l'option " + option + " en suppression est interdite pour l'utilisateur " + user);
        }
    }

    public async Task CheckModificationGranted(string user, string option)
    {
        if (!await CanWrite(dal, user, option))
        {
            throw new DataForbiddenException("L'accès à l'option " + option + " en modification est interdite pour l'utilisateur " + user);
        }
    }
}
