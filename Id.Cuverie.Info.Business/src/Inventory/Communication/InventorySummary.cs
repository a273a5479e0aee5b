/*
 * Flat data for one inventory notification: number, name, date and hour already formatted as text,
 * and the tank list. TagValueProvider reads it to fill template tags.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Model.Inventory;
using BriroDor.Base;
using System.Collections.Generic;

namespace Id.Cuverie.Info.Business.Inventory.Communication
{
    internal class InventorySummary
    {
        public string InventoryNumber { get; set; }
        public string InventoryName { get; set; }
        public string InventoryDate { get; set; }
        public string InventoryHour { get; set; }
        public IList<string> InventoryTanks { get; set; }
    }
}
