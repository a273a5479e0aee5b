/*
 * Maps template tag names to values of an InventorySummary for the fusion templates. The tank list
 * is rendered as an HTML unordered list.
 */
using Id.Cuverie.Data.Entities;
using Id.Common.Text.Fusion;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Inventory.Communication
{
    internal class TagValueProvider : AbstractTagValueProvider<InventorySummary>
    {
        public TagValueProvider(IDalCuverie dal)
        {

        }

        /// <summary>
        /// Each value is already at hand, so Task.FromResult only wraps it in the async form that
        /// AddTag takes.
        /// </summary>
        protected override void InitializeTags()
        {
            this.AddTag("NUMINV_IE", async x => await Task.FromResult(x.InventoryNumber));
            this.AddTag("NOMINV_IE", async x => await Task.FromResult(x.InventoryName));
            this.AddTag("DATINV_IE", async x => await Task.FromResult(x.InventoryDate));
            this.AddTag("HEUINV_IE", async x => await Task.FromResult(x.InventoryHour));
            this.AddTag("LSTCUV_XX", async x => await Task.FromResult(AddFormatedList(x.InventoryTanks)));
        }

        /// <summary>
        /// For example, ["A","B"] gives
        /// "&lt;ul&gt;&lt;li&gt;A&lt;/li&gt;&lt;li&gt;B&lt;/li&gt;&lt;/ul&gt;" and an empty list
        /// gives "&lt;ul&gt;&lt;/ul&gt;". Items are inserted as they are, without HTML escaping.
        /// </summary>
        private string AddFormatedList(IList<string> items)
        {
            var res = "<ul>";
            foreach(var item in items)
            {
                res += $"<li>{item}</li>";
            }
            res += "</ul>";
            return res;
        }
    }

}
