/*
 * Tries several membership managers in turn and returns the first user description any of them
 * produces. Managers are consulted in list order, so earlier entries take precedence; a manager
 * that throws is logged and skipped rather than ending the whole validation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using NLog;

namespace Id.Cuverie.Services.Auth
{
    public class MultiMembershipManager : IMembershipManager
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public IList<IMembershipManager> Managers { get; set; } 

        public MultiMembershipManager()
        {
            Managers = new List<IMembershipManager>();
        }

        public void Add(IMembershipManager sub)
        {
            Managers.Add(sub);
        }

        public async Task<UserDescription> ValidateUser(IDalCuverie dal, string user, string pass)
        {
            // A null result means no match and moves on to the next manager; if every manager
            // returns null or throws, or the list is empty, the result is null.
            foreach (var mgr in Managers)
            {
                try
                {
                    var info = await mgr.ValidateUser(dal, user, pass);

                    if (info != null)
                        return info;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Fail in membership manager");
                }
            }
            return null;
        }
    }
}
