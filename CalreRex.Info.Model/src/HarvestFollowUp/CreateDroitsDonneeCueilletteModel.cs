/*
 * Carries access rights with their modification flag, and a separate list of header-only rights
 * under "deleteData"; both lists are optional.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class CreateDroitsDonneeCueilletteModel
{
	[JsonPropertyName("data")]
	public IList<DataAccessRightInfo>? Data { get; set; }

	[JsonPropertyName("deleteData")]
	public IList<DataAccessRightHeaderInfo>? Deletions { get; set; }
}
