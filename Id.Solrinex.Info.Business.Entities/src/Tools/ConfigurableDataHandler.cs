/*
 * Caches the configurable third-party tabs, the third types each tab applies to and the data items
 * under each tab, then answers per-user questions about which tabs and data items are available.
 * Initialize must run first and fills the tab list from three queries. Each availability method
 * then loads, once per user, the tab codes that user has switched off, and combines them with a
 * type match. A tab passes when its type list is empty or shares a value with the caller's types,
 * and its code is not in the user's list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using CalreRex.Data.Solrinex.Model;
using CalreRex.Data.Solrinex.Manager;
using BriroDor.Base;
using Id.Common.Query;
using Id.Common.Query.Sort;
using Id.Common.Query.Criteria;

namespace Id.Solrinex.Info.Business.Entities.Tools
{
    /// <summary>
    /// Describes a local mapping between CODLONG_OT and controls (data and detail)
    /// </summary>
    class ThirdTab
    {
        /// <summary>
        /// Third Tab
        /// </summary>
        public gongtie Tab
        {
            get; set;
        }

        /// <summary>
        /// Three types, this tab is allowed for
        /// </summary>
        public IList<string> ThirdTypes
        {
            // Stays null for a tab with no detail rows; the availability checks then treat the tab
            // as matching no type, because both null-conditional tests yield false.
            get; set;
        }

        /// <summary>
        /// Detail associated
        /// </summary>
        public IList<gongdet> Details
        {
            get; set;
        }

        /// <summary>
        /// Data associated
        /// </summary>
        public IList<gdonpar> Data
        {
            // Null when no data row names this tab, so GetAuthorizedData skips the tab and
            // IsDataAvailable finds nothing in it.
            get; internal set;
        }
    }

    /// <summary>
    /// Component for dynamic controls related to 3d party
    /// </summary>
    public class ConfigurableDataHandler
    {
        /// <summary>
        /// Local filter on GONGTIE data
        /// </summary>
        IDictionary<string, IList<string>> filterThirdTab
        {
            get; set;
        }

        /// <summary>
        /// All active tabs, loaded by Initialize
        /// </summary>
        IList<ThirdTab> thirdTabs = null;

        /// <summary>
        /// DAL
        /// </summary>
        ILanteNiaDal dal = null;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigurableDataHandler(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Refresh all memory data for current user.
        /// </summary>
        /// <returns></returns>
        public async Task Initialize()
        {
            // Replacing the list drops every tab, type and data item from an earlier call, so
            // repeated calls refresh rather than append.
            thirdTabs = new List<ThirdTab>();

            // Tab item
            FindOptions FindOptions = new FindOptions();
            FindOptions.AddCriterion(
                Criteria.Equals("ACTIVE_XX", true)
            );
            // Only active tabs get an entry; detail and data rows for any other tab code find no
            // match below and are dropped.
            var Tabs = await ManagerFactory.GetManager<ITabThirdManager>().GetAllAsync(dal, FindOptions);
            foreach (var Tab in Tabs)
            {
                thirdTabs.Add(new ThirdTab() { Tab = Tab, });
            }

            // Details
            FindOptions = new FindOptions();
            FindOptions.AddToOrderBy(new SortInstruction("CODONG_OT"));
            var Details = await ManagerFactory.GetManager<ITabThirdDetailsManager>().GetAllAsync(dal);
            ThirdTab CurrentThirdTab = null;
            foreach (var det in Details)
            {
                // The lookup reruns only when the tab code differs from the previous row's, so
                // rows grouped by code cost one search per group; ungrouped rows still reach the
                // right tab with more searches.
                if (CurrentThirdTab == null || !CurrentThirdTab.Tab.CODONG_OT.Equals(det.CODONG_OT))
                {
                    CurrentThirdTab = thirdTabs.FirstOrDefault((x) => x.Tab.CODONG_OT.Equals(det.CODONG_OT));
                    // The list is created on a tab's first detail row, which is then added, so
                    // every list built here holds at least one type.
                    if (CurrentThirdTab != null && CurrentThirdTab.ThirdTypes == null)
                    {
                        CurrentThirdTab.ThirdTypes = new List<string>();
                    }
                }

                // When the code matches no active tab, CurrentThirdTab is null and the row is
                // skipped.
                CurrentThirdTab?.ThirdTypes.Add(det.TYPTIE_TL);
            }

            // Data
            var DataManager = ManagerFactory.GetManager<IConfigurableDataManager>();
            FindOptions = new FindOptions();
            // Sorting by tab code groups the rows for the loop below, and the other two keys fix
            // the order of each tab's Data list, which GetAuthorizedData returns as is.
            FindOptions.AddToOrderBy(new SortInstruction("CODONG_OT"), new SortInstruction("ORDRES_XX"), new SortInstruction("CODDON_DP"));
            var Datas = await DataManager.GetAllAsync(dal, FindOptions);
            CurrentThirdTab = null;
            foreach (var don in Datas)
            {
                if (CurrentThirdTab == null || !CurrentThirdTab.Tab.CODONG_OT.Equals(don.CODONG_OT))
                {
                    CurrentThirdTab = thirdTabs.FirstOrDefault((x) => x.Tab.CODONG_OT.Equals(don.CODONG_OT));
                    if (CurrentThirdTab != null && CurrentThirdTab.Data == null)
                    {
                        CurrentThirdTab.Data = new List<gdonpar>();
                    }
                }

                CurrentThirdTab?.Data.Add(don);
            }
        }

        /// <summary>
        /// Load user GONGTIE security
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public async Task LoadSecurityForUser(string user)
        {
            if (filterThirdTab == null)
            {
                filterThirdTab = new Dictionary<string, IList<string>>();
            }

            // Load GONGTIE filter only if haven't done it so far.
            if (!filterThirdTab.ContainsKey(user))
            {
                // The empty list goes in before the query runs, so a later call for the same user
                // returns at once, even while this query is still running or after it has failed.
                filterThirdTab.Add(user, new List<string>());

                IDecisionHelperDetailsManager ParmdecPM = ManagerFactory.GetManager<IDecisionHelperDetailsManager>();
                FindOptions FindOptions = new FindOptions();
                FindOptions.AddCriterion(
                    Criteria.Equals("TYPDEC_DC", "PAR")
                );
                FindOptions.AddCriterion(
                    Criteria.Equals("NUMDEC_DC", user)
                );
                FindOptions.AddCriterion(
                    Criteria.Equals("TYPPAR_DD", "ONGTIE")
                );
                // Each matching decision row adds its CODPAR_DD value, and the other methods read
                // these values as tab codes hidden from the user.
                var parmdecs = await ParmdecPM.GetAllAsync(dal, FindOptions);
                foreach (gdecisde pd in parmdecs)
                {
                    filterThirdTab[user].Add(pd.CODPAR_DD);
                }
            }
        }

        /// <summary>
        /// If given tab is authorized for given types (and user).
        /// </summary>
        /// <param name="tab"></param>
        /// <param name="typesTiers"></param>
        /// <returns></returns>
        public async Task<bool> IsTabAvailable(string tab, IList<string> typesTiers, string user)
        {
            await LoadSecurityForUser(user);

            // Before Initialize, thirdTabs is null and every tab is reported unavailable.
            ThirdTab? t = thirdTabs?.FirstOrDefault(x => x.Tab.CODONG_OT.Equals(tab));

            if (t == null)
            {
                return false;
            }

            // Example: types [A, B] with typesTiers [B] gives true; a null type list gives null ==
            // 0 and null == true, both false.
            bool isType =
                (t.ThirdTypes?.Count == 0)
                ||
                (t.ThirdTypes?.Any(x => typesTiers.Contains(x))) == true;

            bool isDeactivated = filterThirdTab[user].Contains(t.Tab.CODONG_OT);

            return isType && !isDeactivated;
        }

        /// <summary>
        /// If given data is authorized for given types (and user)
        /// </summary>
        /// <param name="data"></param>
        /// <param name="typesTiers"></param>
        /// <returns></returns>
        public async Task<bool> IsDataAvailable(string data, IList<string> typesTiers, string user)
        {
            // A null type list makes every data item available without loading the user's filter.
            if (typesTiers == null)
            {
                return true;
            }

            await LoadSecurityForUser(user);

            foreach (var t in thirdTabs)
            {
                // Only the first tab in query order that holds this data code decides the answer;
                // a code found in no tab yields false.
                if (t.Data?.FirstOrDefault((x) => x.CODDON_DP.Equals(data)) != null)
                {
                    bool isType =
                        (t.ThirdTypes?.Count == 0)
                        ||
                        (t.ThirdTypes?.Any(x => typesTiers.Contains(x))) == true;

                    bool isDeactivated = filterThirdTab[user].Contains(t.Tab.CODONG_OT);

                    return isType && !isDeactivated;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns All gdonpar given type third, and user
        /// </summary>
        /// <param name="typesTiers"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public async Task<IList<gdonpar>> GetAuthorizedData(IList<string> typesTiers, string user)
        {
            await LoadSecurityForUser(user);

            List<gdonpar> Ret = new();

            // The user's filter is still loaded when no types are given and an empty list is
            // returned.
            if (typesTiers == null || typesTiers.Count == 0)
            {
                return Ret;
            }

            IList<string> deactivated = filterThirdTab[user];
            foreach (var t in thirdTabs)
            {
                bool isType =
                    (t.ThirdTypes?.Count == 0)
                    ||
                    (t.ThirdTypes?.Any(x => typesTiers.Contains(x))) == true;

                bool isDeactivated = deactivated.Contains(t.Tab.CODONG_OT);

                if (isType && !isDeactivated && t.Data != null)
                {
                    // Items come out grouped by tab in tab query order, each group in its sorted
                    // data order.
                    Ret.AddRange(t.Data);
                }
            }

            return Ret;
        }

        #endregion
    }
}
