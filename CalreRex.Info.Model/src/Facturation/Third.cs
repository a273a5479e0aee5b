using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation;

/// <summary>
/// A third party whose identity is its code alone: two instances with the same code and different
/// names are equal.
/// </summary>
public class Third : IEquatable<Third>
{
	/// <summary>
	/// JSON names here are PascalCase, unlike the camelCase names of the other models.
	/// </summary>
	[JsonPropertyName("CodeTiers")]
	public virtual string Code { get; set; }


	[JsonPropertyName("NomTiers")]
	public virtual string Name { get; set; }


	/// <summary>
	/// Ordinal, case-sensitive comparison; two thirds with null codes are equal.
	/// </summary>
	public bool Equals(Third other) => other != null && string.Equals(Code, other.Code);

	public override int GetHashCode()
	{
		// Only the code is hashed, as only the code is compared; a third without code hashes to 0.
		var hashCode = 0;
		if (Code != null)
		{
			hashCode = Code.GetHashCode();
		}

		return hashCode;
	}
}
