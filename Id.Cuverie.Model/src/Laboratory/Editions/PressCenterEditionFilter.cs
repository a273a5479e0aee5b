/*
 * Filter for press center editions by year, a date range and a list of thirds; every field is
 * nullable, and Year is a string rather than a number.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Laboratory.Editions
{
    public class PressCenterEditionFilter
    {
        [JsonPropertyName("annee")]
        public string? Year { get; set; }

        [JsonPropertyName("dateDebut")]
        public DateTime? StartDate { get; set; }

        [JsonPropertyName("dateFin")]
        public DateTime? EndDate { get; set; }

        [JsonPropertyName("tiers")]
        public IList<string>? Thirds { get; set; }
    }
}
