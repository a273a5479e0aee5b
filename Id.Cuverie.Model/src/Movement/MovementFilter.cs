/*
 * Holds the criteria of a movement search, sent as MovementFindModel.filter; nullable dates and
 * flags let an absent value differ from false or from a set date.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Movement;

public class MovementFilter
{
    [JsonPropertyName("type")]
    public string MovementType { get; set; }

    [JsonPropertyName("dateDebut")]
    public DateTime? StartDate { get; set; }

    [JsonPropertyName("dateFin")]
    public DateTime? EndDate { get; set; }

    [JsonPropertyName("citerne")]
    public string Cistern { get; set; }

    [JsonPropertyName("avecCiterne")]
    public bool? WithCistern { get; set; }

    [JsonPropertyName("site")]
    public string Site { get; set; }

    [JsonPropertyName("cuve")]
    public string Tank { get; set; }

    [JsonPropertyName("cuves")]
    public IList<string> Tanks { get; set; }

    /// <summary>
    /// Unlike WithCistern, this flag is not nullable, so an omitted key binds to false.
    /// </summary>
    [JsonPropertyName("depuisDernierVidage")]
    public bool FromLastDump { get; set; }

    [JsonPropertyName("preaffs")]
    public MovementPreaffectationFilter PreaffecationsFilter { get; set; }
}
