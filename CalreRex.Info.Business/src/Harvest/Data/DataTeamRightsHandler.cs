/*
 * Works out which harvest teams the current user may work with. Only users at UserLevel.User are
 * ever restricted, and every other level passes. GetAllowedTeams returns the full restriction for
 * list screens, and IsTeamAllowed checks one team code. Both build a fresh user context on each
 * call, so nothing is cached between calls.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Data;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Security;
using BriroDor.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Harvest.Data
{
    public struct TeamsRestriction
    {
        public bool WithRestrictions { get; internal set; }
        /// <summary>
        /// Left null when WithRestrictions is false, so callers must test the flag before reading
        /// the list.
        /// </summary>
        public IList<string> AllowedTeams { get; internal set; }
    }

    public class HarvestTeamRightsHandler
    {
        private readonly IDalApports dal;

        public HarvestTeamRightsHandler(IDalApports dal)
        {
            this.dal = dal;
        }

        public async Task<TeamsRestriction> GetAllowedTeams()
        {
            UserContext user = UserHelper.CreateUserContext();
            TeamsRestriction result = new TeamsRestriction { WithRestrictions = false };

            if (user.Level == UserLevel.User)
            {
                IParamAccessManager managerParamCall = BriroDor.Base.ManagerFactory.GetManager<IParamAccessManager>();
                IList<pparacc> paramsData = await managerParamCall.GetHarvestTeams(dal.Dal, user);
                // A null or empty access list leaves the user unrestricted.
                if (paramsData != null && paramsData.Count > 0)
                {
                    // A list holding only "@" means no restriction. For example, ["@"] stays
                    // unrestricted, while ["@", "A"] is restricted and lists both codes.
                    if (paramsData.Count != 1 || !paramsData[0].CODDON_AC.Equals("@"))
                    {
                        result.WithRestrictions = true;
                        result.AllowedTeams = paramsData.Select(x => x.CODDON_AC).ToList();
                    }
                }
            }
            return result;
        }


        public async Task<bool> IsTeamAllowed(string team)
        {
            UserContext user = UserHelper.CreateUserContext();

            // The `||` short-circuits, so the access manager is queried only for User-level users.
            return  user.Level != UserLevel.User ||  await BriroDor.Base.ManagerFactory.GetManager<IParamAccessManager>().IsTeamAllowed(dal.Dal, team, user);
        }
    }

}
