/*
 * Data-transfer classes that System.Text.Json binds to French-keyed JSON through JsonPropertyName
 * attributes. CustomDataInfo holds one definition and a list of CustomDataParameter entries. Each
 * parameter holds a code, an active flag, a kind, a set of display texts and a set of rules. None
 * of the classes contain logic or validation.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Base.Info.Model.Base
{
	/// <summary>
	/// Both properties stay null when their JSON keys are absent, so callers must check Parameters
	/// before iterating it.
	/// </summary>
	public class CustomDataInfo
	{
		#region Main properties

		[JsonPropertyName("definition")]
		public CustomDataDefinition Definition { get; set; }

		[JsonPropertyName("parameters")]
		public IList<CustomDataParameter> Parameters { get; set; }

		#endregion
	}

	public class CustomDataParameter
	{
		#region Public properties

		[JsonPropertyName("code")]
		public string Code { get; set; }

		/// <summary>
		/// A missing "actif" key leaves this false, which reads as inactive.
		/// </summary>
		[JsonPropertyName("actif")]
		public bool ActiveCustomData { get; set; }

		[JsonPropertyName("genre")]
		public CustomDataKind Kind { get; set; }

		[JsonPropertyName("libelles")]
		public CustomDataTexts Labels { get; set; }

		[JsonPropertyName("regles")]
		public CustomDataRules Rules { get; set; }

		#endregion
	}

	/// <summary>
	/// Five independent label variants; any of them may be null.
	/// </summary>
	public class CustomDataTexts
	{
		[JsonPropertyName("singulier")]
		public string Singular { get; set; }

		[JsonPropertyName("pluriel")]
		public string Plural { get; set; }

		[JsonPropertyName("menu")]
		public string Menu { get; set; }

		[JsonPropertyName("ecran")]
		public string Screen { get; set; }

		[JsonPropertyName("reduit")]
		public string Short { get; set; }
	}

	/// <summary>
	/// Every flag defaults to false when its key is missing.
	/// </summary>
	public class CustomDataRules
	{
		[JsonPropertyName("obligatoire")]
		public bool Mandatory { get; set; }

		[JsonPropertyName("multi")]
		public bool MultiSelection { get; set; }


		[JsonPropertyName("razDuplication")]
		public bool EraseOnDuplication { get; set; }

		[JsonPropertyName("razModification")]
		public bool EraseOnModification { get; set; }

		/// <summary>
		/// The three parameter values are kept as raw strings, and their meaning is not interpreted
		/// here.
		/// </summary>
		[JsonPropertyName("parametre1")]
		public string Parameter1 { get; set; }

		[JsonPropertyName("parametre2")]
		public string Parameter2 { get; set; }

		[JsonPropertyName("parametre3")]
		public string Parameter3 { get; set; }
	}
}
