/*
 * Works out what a user may do with one menu option of an application: open it, modify through it
 * and delete through it. The string-based entry points load the user and the option through
 * managers taken from ManagerFactory and pass them to the object-based evaluation. That evaluation
 * applies the user's level and the option's level code. For per-user options it reads stored
 * access rows, first for the user and then for the user's groups, and merges them. The Check
 * methods wrap the Is methods and throw DataForbiddenException when the right is missing.
 */
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Base.Model;
using Id.Common.Exceptions.Data;
using Id.Common.Tools;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Security.Base;
using NLog;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Id.Security;
using BriroDor;

namespace CalreRex.Data.Base.Business.Rights
{
    public class AuthorizationEvaluator
    {
        /// <summary>
        /// The Dal property of this wrapper is passed to every manager call made by the instance.
        /// </summary>
        public AuthorizationEvaluator(IDalBase dal) { this.dal = dal; }

        /// <summary>
        /// Each Is or Check call goes through GetOptionAccessRight, so it looks up the user and the
        /// option again every time.
        /// </summary>
        public async Task<bool> IsAccessGranted(string user, string application, string option)
        {
            return (await GetOptionAccessRight(user, application, option)).AccessRight;
        }

        public async Task CheckAccessGranted(string user, string application, string option)
        {
            if (!await IsAccessGranted(user, application, option))
            {
                throw new DataForbiddenException($"L'accès à l'option {option} est interdite pour l'utilisateur {user}");
            }
        }

        public async Task<bool> IsDeletionGranted(string user, string application, string option)
        {
            return (await GetOptionAccessRight(user, application, option)).DeletionRight;
        }

        public async Task CheckDeletionGranted(string user, string application, string option)
        {
            if (!await IsDeletionGranted(user, application, option))
            {
                throw new DataForbiddenException($"L'accès à l'option {option} en suppression est interdite pour l'utilisateur {user}");
            }
        }

        public async Task<bool> IsModificationGranted(string user, string application, string option)
        {
            return (await GetOptionAccessRight(user, application, option)).ModificationRight;
        }

        public async Task CheckModificationGranted(string user, string application, string option)
        {
            if (!await IsModificationGranted(user, application, option))
            {
                throw new DataForbiddenException($"L'accès à l'option {option} en modification est interdite pour l'utilisateur {user}");
            }
        }

        /// <summary>
        /// An unknown user throws ArgumentException. An unknown option is logged and denied without
        /// throwing.
        /// </summary>
        public async Task<OptionAccess> GetOptionAccessRight(string user, string application, string option)
        {
            var userManager = ManagerFactory.GetManager<IUserManager>();
            var userObj = await userManager.GetByCode(dal.Dal, new UserPk { Code = user }).GetObjectAsync();
            if (userObj == null)
            {
                throw new ArgumentException($"Unkown user : {user}");
            }

            // Level 0 is granted everything before the option is looked up, so it also gets full
            // rights on options that do not exist.
            if (userObj.NIVEAU_UT == 0)
            {
                var sup = new OptionAccess(option);
                sup.GrantAll();
                return sup;
            }

            var opt = await ManagerFactory.GetManager<IOptionManager>().GetOption(dal.Dal, application, option);
            if (opt == null)
            {
                Logger.Error("Unkown option {Option}", option);
                var sup = new OptionAccess(option);
                sup.DenyAll();
                return sup;
            }

            return await GetOptionAccessRight(userObj, opt);
        }

        /// <summary>
        /// Lower NIVEAU_UT values carry more privilege. If NIVEAU_PM is anything other than X, S, A
        /// or U, no case matches, access stays null and the final fallback denies everything.
        /// </summary>
        public async Task<OptionAccess> GetOptionAccessRight(butilis user, bparmenu option)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            if (option == null)
            {
                throw new ArgumentNullException(nameof(option));
            }

            OptionAccess access = null;

            if (user.NIVEAU_UT == 0)
            {
                access = new OptionAccess(option.NOMOPT_PM);
                access.GrantAll();
                return access;
            }

            switch (option.NIVEAU_PM)
            {
                // Toujours accessible
                case "X":
                    access = new OptionAccess(option.NOMOPT_PM);
                    access.GrantAll();
                    break;
                // Jamais accessible
                case "S":
                    access = new OptionAccess(option.NOMOPT_PM);
                    access.DenyAll();
                    break;
                // Accessible aux seuls administrateurs (niveau 0 et 1)
                case "A":
                    // For example, a level 1 user on an "A" option gets full rights. A level 2
                    // user leaves access null and ends up denied.
                    if (user.NIVEAU_UT <= 1)
                    {
                        access = new OptionAccess(option.NOMOPT_PM);
                        access.GrantAll();
                    }

                    break;
                // Accessible aux utilisateurs options
                case "U":
                    if (user.NIVEAU_UT <= 2)
                    {
                        access = new OptionAccess(option.NOMOPT_PM);
                        access.GrantAll();
                    }
                    else
                    {
                        // Group rows are read only when no user row matched at all. A user row
                        // that refuses access still returns a non-null, denied result, so group
                        // grants are then ignored. For example, a refusing user row combined with
                        // a granting group row gives no access.
                        access = await DoRightsEvaluation("U", new List<string>() { user.CODUTI_UT }, option, access);
                        if (access == null)
                        {
                            var groups = await ManagerFactory.GetManager<IUserManager>().GetGroups(dal.Dal, user.CODUTI_UT);
                            access = await DoRightsEvaluation("G", groups, option, access);
                        }
                    }

                    break;
            }

            // This is the single place that turns "no decision" into an explicit denial for every
            // case in the switch.
            if (access == null)
            {
                access = new OptionAccess(option.NOMOPT_PM);
                access.DenyAll();
            }

            return access;
        }

        /// <summary>
        /// At both call sites the access passed in is null, so the result starts null and stays
        /// null when no row matches. That null is what lets the caller fall through from user rows
        /// to group rows.
        /// </summary>
        private async Task<OptionAccess> DoRightsEvaluation(string type, IEnumerable<string> codes, bparmenu option, OptionAccess access)
        {
            var result = (OptionAccess)access?.Clone();
            FindOptions opt = new FindOptions();
            // The query matches the accessor type ("U" or "G"), any of the given codes, option
            // type "OPT", and the option's own name and application.
            opt.AddCriterion(Criteria.And(new IQueryCriterion[]
            {
                Criteria.Equals(nameof(bdroitac.TYPACC_AC), type),
                Criteria.In(nameof(bdroitac.CODACC_AC), codes),
                Criteria.Equals(nameof(bdroitac.TYPOPT_AC), "OPT"),
                Criteria.Equals(nameof(bdroitac.NOMOPT_PM), option.NOMOPT_PM),
                Criteria.Equals(nameof(bdroitac.NOMAPP_XX), option.NOMAPP_XX)
            }));

            foreach (var droit in await ManagerFactory.GetManager<IOptionAccesManager>().GetAllAsync(dal.Dal, opt))
            {
                var sup = new OptionAccess(option.NOMOPT_PM);
                // A row grants reading only if it is not a refusal and has the read flag set.
                // Modification and deletion are copied only when reading is granted.
                sup.AccessRight = !droit.REFUSE_AC && droit.DLECTU_AC;

                if (sup.AccessRight)
                {
                    sup.ModificationRight = droit.DMODIF_AC;
                    sup.DeletionRight = droit.DSUPPR_AC;
                }

                if (result == null)
                {
                    result = new OptionAccess(option.NOMOPT_PM);
                }

                // Rows are OR-ed together, so any granting row wins over the others. For example,
                // one row with read only and another with read and modify give read and modify
                // without delete.
                result.Union(sup);
            }

            return result;
        }

        /// <summary>
        /// Throws SecurityException when the user's numeric level is greater than the numeric value
        /// of minLevel. For example, a minimum of 1 rejects a level 2 user and accepts levels 0 and
        /// 1.
        /// </summary>
        public async Task CheckMinimumUserLevel(string user, UserLevel minLevel)
        {
            var userManager = ManagerFactory.GetManager<IUserManager>();
            var userObj = await userManager.GetByCode(dal.Dal, new UserPk { Code = user }).GetObjectAsync();
            if (userObj == null)
            {
                throw new ArgumentException($"Unkown user : {user}");
            }

            if (userObj.NIVEAU_UT > (int)minLevel)
            {
                throw new SecurityException($"L'utilisateur doit être au moins de niveau {minLevel.Description()}");
            }
        }

        private IDalBase dal;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }

    /// <summary>
    /// Holds the three rights for one option. A new instance starts fully denied.
    /// </summary>
    public class OptionAccess : ICloneable
    {
        public OptionAccess(string opt)
        {
            OptionCode = opt;
            DenyAll();
        }

        public string OptionCode { get; set; }

        public bool AccessRight { get; set; }

        public bool ModificationRight { get; set; }

        public bool DeletionRight { get; set; }

        public void GrantAll()
        {
            AccessRight = true;
            ModificationRight = true;
            DeletionRight = true;
        }

        public void DenyAll()
        {
            AccessRight = false;
            ModificationRight = false;
            DeletionRight = false;
        }

        /// <summary>
        /// Union only ever adds rights and never removes one, so the order in which instances are
        /// merged does not change the result.
        /// </summary>
        public void Union(OptionAccess optAcc)
        {
            AccessRight |= optAcc.AccessRight;
            ModificationRight |= optAcc.ModificationRight;
            DeletionRight |= optAcc.DeletionRight;
        }

        /// <summary>
        /// MemberwiseClone copies a string reference and three bools, which is enough for the copy
        /// to be changed on its own.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
