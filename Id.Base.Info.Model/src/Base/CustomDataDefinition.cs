using System.Text.Json.Serialization;

namespace Id.Base.Info.Model.Base
{
	/// <summary>
	/// A family of custom data: its parameter code prefix and how many fields it holds, or one
	/// numbered field of it with its label.
	/// </summary>
	public class CustomDataDefinition
	{
		[JsonPropertyName("Code")]
		public string Code { get; set; }

		[JsonPropertyName("NombreMax")]
		public uint MaxCount { get; set; }

		[JsonPropertyName("CodeTabfic")]
		public string CodeTabfic { get; set; }

		[JsonPropertyName("Description")]
		public string Description { get; set; }

		[JsonPropertyName("Numero")]
		public int CustomDataNumber { get; set; }

		[JsonPropertyName("Actif")]
		public bool Active { get; set; }

		[JsonPropertyName("Libelle")]
		public string Label { get; set; }
	}
}
