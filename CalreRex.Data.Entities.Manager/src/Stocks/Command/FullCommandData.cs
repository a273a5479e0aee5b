/*
 * Groups the records of one command: its header, delivery, billing, export and components, plus
 * articles that each carry their own duty rows.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Stocks.Command;

public class FullCommandData
{
    public pcstent Header { get; set; }
    public pcstliv Delivery { get; set; }
    public pcstfac Billing { get; set; }
    public IList<CommandArticle> Articles { get; set; }
    public IList<pcstcmp> Components { get; set; }
    public pcstexp Export { get; set; }

    public class CommandArticle
    {
        public pcstart Article { get; set; }
        /// <summary>
        /// Duty rows that belong to this one article.
        /// </summary>
        public IList<pcstdrt> DutyArticles { get; set; }
    }
}
