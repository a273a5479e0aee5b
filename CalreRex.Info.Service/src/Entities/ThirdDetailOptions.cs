using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;

namespace CalreRex.Info.Service.Entities
{
    /// <summary>
    /// Options supplémentaires pour la récupération d'un tiers.
    /// </summary>
    public class ThirdDetailOptions
    {
        /// <summary>
        /// Liste des adresses détaillées est récupérée.
        /// </summary>
        [FromQuery(Name = "adresses")]
        public bool Addresses { get; set; }

        /// <summary>
        /// Liste des contacts.
        /// </summary>
        [FromQuery(Name = "contacts")]
        public bool Contacts { get; set; }

        /// <summary>
        /// Types de tiers complémentaires.
        /// </summary>
        [FromQuery(Name = "types")]
        public IList<string> Types { get; set; }
    }
}
