/*
 * Adds the modification flag to a right, which reads as false when omitted from the JSON.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class DataAccessRightInfo : DataAccessRightHeaderInfo
{
	[JsonPropertyName("droitModif")]
	public bool ModificationRight { get; set; }
}
