/*
 * Chains membership managers: ValidateUser asks each one in the order it was added and returns the
 * first non-null description, or null when none accepts or the list is empty.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using NLog;

namespace CalreRex.Info.Service.Auth
{
    /// <summary>
    /// Asks its managers in turn; the first that validates the user wins.
    /// </summary>
    public class MultiMembershipManager : IMembershipManager
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public IList<IMembershipManager> Managers { get; } = new List<IMembershipManager>();

        public void Add(IMembershipManager sub)
        {
            Managers.Add(sub);
        }

        public async Task<UserDescription> ValidateUser(IDalBase dalBase, IDalApports dalApports, string user, string pass)
        {
            foreach (var mgr in Managers)
            {
                try
                {
                    var info = await mgr.ValidateUser(dalBase, dalApports, user, pass);
                    if (info != null)
                        return info;
                }
                catch (Exception ex)
                {
                    // A throwing manager is logged and skipped, so it counts as a refusal and the
                    // next one is still asked.
                    Logger.Error(ex, "Fail in membership manager");
                }
            }
            return null;
        }
    }
}
