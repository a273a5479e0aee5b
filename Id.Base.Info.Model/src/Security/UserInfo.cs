/*
 * User record mapped to French JSON keys for System.Text.Json. Identity, contact details,
 * notification flags, ordering and trace strings are all serialized. The three password properties
 * carry JsonIgnore, so they are never written to JSON or read from it. Code must fill those three
 * properties separately, and a deserialized instance always has them at their defaults.
 */
using System;
using System.Text.Json.Serialization;

namespace Id.Base.Info.Model.Security
{
	public class UserInfo
	{
		/// <summary>
		/// Parameterless constructor that System.Text.Json uses to create the instance before it
		/// assigns properties.
		/// </summary>
		public UserInfo() { }

		#region Main information properties

		[JsonPropertyName("code")]
		public string Code { get; set; }

		[JsonPropertyName("nom")]
		public string UserName { get; set; }

		/// <summary>
		/// A JSON number outside the Int32 range makes deserialization throw.
		/// </summary>
		[JsonPropertyName("niveau")]
		public int Level { get; set; }


		[JsonPropertyName("nomReduit")]
		public string ShortName { get; set; }

		/// <summary>
		/// This flag and PhotoFile are not kept consistent with each other here.
		/// </summary>
		[JsonPropertyName("avecPhoto")]
		public bool WithPhoto { get; set; }

		[JsonPropertyName("nomPhoto")]
		public string PhotoFile { get; set; }

		[JsonPropertyName("adresse1")]
		public string Address1 { get; set; }

		[JsonPropertyName("adresse2")]
		public string Address2 { get; set; }

		[JsonPropertyName("adresse3")]
		public string Address3 { get; set; }

		[JsonPropertyName("codePostal")]
		public string PostalCode { get; set; }

		[JsonPropertyName("ville")]
		public string Town { get; set; }

		[JsonPropertyName("telephone1")]
		public string Phone1 { get; set; }

		[JsonPropertyName("telephone2")]
		public string Phone2 { get; set; }

		[JsonPropertyName("email")]
		public string Email { get; set; }

		[JsonPropertyName("portable")]
		public string Cellphone { get; set; }

		[JsonPropertyName("fax")]
		public string FaxNumber { get; set; }

		[JsonPropertyName("fonction")]
		public string Function { get; set; }

		[JsonPropertyName("observations")]
		public string Observations { get; set; }

		[JsonPropertyName("envoiMail")]
		public bool SendMail { get; set; }

		[JsonPropertyName("envoiFax")]
		public bool SendFax { get; set; }


		[JsonPropertyName("visibleSolrinex")]
		public bool IsInSolrinex { get; set; }

		#endregion

		#region Miscellaneous properties

		[JsonPropertyName("actif")]
		public bool ActiveData { get; set; }

		/// <summary>
		/// Declared as long, so values beyond the Int32 range are accepted.
		/// </summary>
		[JsonPropertyName("ordre")]
		public long Order { get; set; }

		[JsonPropertyName("traceCreation")]
		public string CreationTrace { get; set; }

		[JsonPropertyName("traceModification")]
		public string ModificationTrace { get; set; }

		#endregion

		#region Ignored properties

		/// <summary>
		/// Input JSON containing a password is ignored, so this must be assigned in code after
		/// deserialization.
		/// </summary>
		[JsonIgnore]
		public string Password { get; set; }

		[JsonIgnore]
		public string PasswordStorageMethod { get; set; }

		/// <summary>
		/// Null means no change date has been recorded.
		/// </summary>
		[JsonIgnore]
		public DateOnly? PasswordChangeDate { get; set; }

		#endregion

	}
}
