/*
 * Describes a third search as three nested JSON objects, for example
 * {"context":{"contexte":...,"societe":"..."},"filtres":{"types":[...],"identifiants":[...]},"options":{"adresses":true,"contacts":false}}.
 * The outer key is "context", while the inner one is "contexte".
 */
namespace CalreRex.Info.Model.Entities;

using CalreRex.Info.Model.Common;
using System.Text.Json.Serialization;

public class FindThirdOptionsModel
{
	[JsonPropertyName("context")]
	public ThirdContext Context { get; set; }

	[JsonPropertyName("filtres")]
	public ThirdFilter Filter { get; set; }

	[JsonPropertyName("options")]
	public ThirdOptions Options { get; set; }

	public class ThirdContext
	{
		[JsonPropertyName("contexte")]
		public ApportsContext Context { get; set; }

		[JsonPropertyName("societe")]
		public string Company { get; set; }
	}

	public class ThirdFilter
	{
		[JsonPropertyName("types")]
		public IList<ThirdType> Types { get; set; }

		[JsonPropertyName("identifiants")]
		public IList<string> Identifiers { get; set; }
	}

	public class ThirdOptions
	{
		/// <summary>
		/// Addresses and Contacts are plain bools, so an omitted key reads as false.
		/// </summary>
		[JsonPropertyName("adresses")]
		public bool Addresses { get; set; }

		[JsonPropertyName("contacts")]
		public bool Contacts { get; set; }
	}
}
