/*
 * Loads order records by filter, each header bundled with its delivery, billing and export rows,
 * and optionally with its articles, their duty rows and its components. LoadCommands and
 * LoadCommand both go through InternalLoadCommands. InternalLoadCommands builds a filtered header
 * query in CreateBaseQuery, joins the three side tables on IDTCSE_SE and materialises the list.
 * When details are requested, LoadDetails indexes that list by IDTCSE_SE, and each detail loader
 * runs one query for all loaded identifiers and attaches the rows to the objects already in
 * memory.
 */
using CalreRex.Data.Entities.Manager.Stocks.Command;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Stocks.Command
{
    /// <inheritdoc cref="CalreRex.Data.Entities.Manager.Stocks.Command.ICommandLoader" />
    public class CommandLoader : ICommandLoader
    {
        /// <summary>
        /// Single data access object that every query built by this loader passes to GetQuery.
        /// </summary>
        private readonly IEfDal dal;

        /// <summary>
        /// Internal constructor, so only code in this assembly can create instances.
        /// </summary>
        internal CommandLoader(IEfDal dal)
        {
            this.dal = dal;
        }

        /// <inheritdoc />
        public async Task<IList<Data.Entities.Manager.Stocks.Command.FullCommandData>> LoadCommands(CommandFilter? filters, bool withDetails)
        {
            return await InternalLoadCommands(filters, withDetails);
        }

        /// <inheritdoc />
        public async Task<Data.Entities.Manager.Stocks.Command.FullCommandData?> LoadCommand(string identifier, bool withDetails)
        {
            // Reuses the list loader with a one-identifier filter; the result is the first row, or
            // null when no header matches.
            CommandFilter q = new() { Identifiers = [identifier] };
            IList<Data.Entities.Manager.Stocks.Command.FullCommandData>? l = await InternalLoadCommands(q, withDetails);
            return l?.FirstOrDefault();
        }

        private async Task<IList<Data.Entities.Manager.Stocks.Command.FullCommandData>> InternalLoadCommands(CommandFilter? filters, bool withDetails)
        {
            // New managers are created on each call; here they serve only as join sources for the
            // query below.
            ICommandDeliveryManager deliveryManager = new CommandDeliveryManager();
            ICommandFacturationManager facturationManager = new CommandFacturationManager();
            ICommandExportManager exportManager = new CommandExportManager();

            IQuery<pcstent> q = CreateBaseQuery(filters);

            // Each join matches on IDTCSE_SE and carries the earlier parts forward in an anonymous
            // object, so the final Select fills Header, Delivery, Billing and Export in one pass.
            IList<Data.Entities.Manager.Stocks.Command.FullCommandData> l = await q
                .LeftJoin(deliveryManager, h => h.IDTCSE_SE, d => d.IDTCSE_SE, (h, d) => new { Header = h, Delivery = d })
                .LeftJoin(facturationManager, c => c.Header.IDTCSE_SE, f => f.IDTCSE_SE, (c, f) => new { c.Header, c.Delivery, Billing = f })
                .LeftJoin(exportManager, c => c.Header.IDTCSE_SE, e => e.IDTCSE_SE, (c, e) => new { c.Header, c.Delivery, c.Billing, Export = e })
                .Select(x => new Data.Entities.Manager.Stocks.Command.FullCommandData { Header = x.Header, Delivery = x.Delivery, Billing = x.Billing, Export = x.Export })
                .ToListAsync();

            // Without details, this method leaves Articles and Components unfilled.
            if (withDetails)
            {
                await LoadDetails(l);
            }

            return l;
        }

        private IQuery<pcstent> CreateBaseQuery(CommandFilter? filters)
        {
            CommandHeaderManager m = new();
            IQuery<pcstent> q = m.GetQuery(dal);

            // A null filter returns every header the base query yields.
            if (filters == null)
            {
                return q;
            }
            // A criterion applies only when its list is non-null and non-empty, and successive
            // Where calls combine with AND: Identifiers ["A"] with Companies ["X","Y"] keeps
            // header A only if its CODSOC_SO is X or Y.
            if (filters.Identifiers != null && filters.Identifiers.Any())
            {
                q = q.Where(h => filters.Identifiers.Contains(h.IDTCSE_SE));
            }
            if (filters.Companies != null && filters.Companies.Any())
            {
                q = q.Where(h => filters.Companies.Contains(h.CODSOC_SO));
            }
            if (filters.Models != null && filters.Models.Any())
            {
                q = q.Where(h => filters.Models.Contains(h.CODMOD_MS));
            }
            if (filters.Thirds != null && filters.Thirds.Any())
            {
                q = q.Where(h => filters.Thirds.Contains(h.CODTIE_TI));
            }

            return q;
        }

        private async Task LoadDetails(IList<Data.Entities.Manager.Stocks.Command.FullCommandData> commands)
        {
            if (commands.Count == 0)
            {
                // Nothing to do
                return;
            }

            // Convert command list into dictionary for less loop upon loading details (given ids are unique, not an issue)
            IDictionary<string, Data.Entities.Manager.Stocks.Command.FullCommandData> commandDict = commands.ToDictionary(x => x.Header.IDTCSE_SE, x => x);

            // Both loaders look rows up in this dictionary. ToDictionary throws if two entries
            // share an IDTCSE_SE, so the joined list must hold each header only once.
            await LoadArticles(commandDict);
            await LoadComponents(commandDict);
        }

        private async Task LoadArticles(IDictionary<string, Data.Entities.Manager.Stocks.Command.FullCommandData> commandDict)
        {
            // Get article details
            IDictionary<string, Data.Entities.Manager.Stocks.Command.FullCommandData.CommandArticle> articlesDict = new Dictionary<string, Data.Entities.Manager.Stocks.Command.FullCommandData.CommandArticle>();
            // The filter uses exactly the dictionary keys, so every returned article belongs to a
            // loaded command and the indexer lookup below finds it.
            ICollection<string> identifiers = commandDict.Keys;
            CommandArticleManager am = new();
            // Sorting by IDTCSE_SE, then NUMLIG_SA, fills each command's Articles list in
            // line-number order.
            foreach (pcstart a in await am.GetQuery(dal).Where(a => identifiers.Contains(a.IDTCSE_SE)).OrderBy(a => a.IDTCSE_SE).ThenByAsc(a => a.NUMLIG_SA).ToListAsync())
            {
                // Put it into articles' dictionary for less loop upon linking duties
                Data.Entities.Manager.Stocks.Command.FullCommandData c = commandDict[a.IDTCSE_SE];
                // A list is created only for commands that have at least one article.
                c.Articles ??= [];
                Data.Entities.Manager.Stocks.Command.FullCommandData.CommandArticle article = new() { Article = a };
                c.Articles.Add(article);
                // Indexing by IDTCSA_SA lets duty rows be attached without scanning. A repeated
                // IDTCSA_SA overwrites the earlier entry.
                articlesDict[article.Article.IDTCSA_SA] = article;
            }

            // Skips the duty query when none of the commands has articles.
            if (articlesDict.Count == 0)
            {
                // No articles, no duty to handle
                return;
            }

            // Get article duty details and link it to linked article details
            ICollection<string> articleIdentifiers = articlesDict.Keys;
            CommandDutyArticleManager dm = new();
            // One query fetches all duty rows for the loaded articles, ordered by article and then
            // NUMLIG_SD, so each DutyArticles list keeps line order.
            foreach (pcstdrt a in await dm.GetQuery(dal).Where(a=>articleIdentifiers.Contains(a.IDTCSA_SA)).OrderBy(a => a.IDTCSA_SA).ThenByAsc(a=>a.NUMLIG_SD).ToListAsync())
            {
                // Articles are already known, just need to link the two structures through the articles' dictionary
                Data.Entities.Manager.Stocks.Command.FullCommandData.CommandArticle art = articlesDict[a.IDTCSA_SA];
                art.DutyArticles ??= [];
                art.DutyArticles.Add(a);
            }
        }

        private async Task LoadComponents(IDictionary<string, Data.Entities.Manager.Stocks.Command.FullCommandData> commandDict)
        {
            // Get components
            ICollection<string> identifiers = commandDict.Keys;
            CommandComponentManager m = new();
            // One query fetches the components of all loaded commands, ordered by command and then
            // NUMLIG_SC, and appends them to their command in that order.
            foreach (pcstcmp c in await m.GetQuery(dal).Where(a=>identifiers.Contains(a.IDTCSE_SE)).OrderBy(a => a.IDTCSE_SE).ThenByAsc(a=>a.NUMLIG_SC).ToListAsync())
            {
                // No look up necessary as query asked for everything and populated the dictionary
                // Just need to link
                Data.Entities.Manager.Stocks.Command.FullCommandData d = commandDict[c.IDTCSE_SE];
                // Only commands that have components get a list.
                d.Components ??= [];
                d.Components.Add(c);
            }
        }
    }
}
