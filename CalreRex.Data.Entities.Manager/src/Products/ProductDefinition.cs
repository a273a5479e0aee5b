/*
 * Gathers a pprorec product record, a pprovaa record and a list of pprovac records, which stays
 * null until assigned.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Products
{
    public class ProductDefinition
    {
        public pprorec Produit { get; set; }
        public pprovaa Rendement { get; set; }
        public IList<pprovac> RendementsCentre { get; set; }
    }
}
