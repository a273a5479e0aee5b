/*
 * Filter on third parties, given as a list of typed relation groups under reliationsTiers.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

public class ThirdFilterInfo
{
	[JsonPropertyName("reliationsTiers")]
	public IList<ThirdRelationsInfo> ThirdRelations { get; set; }
}
