using System.Text.Json.Serialization;
namespace CalreRex.Info.Business.Parameters{
	/// <summary>
	/// Informations supplémentaires prévues par l'interface Vinitéca, à renseigner lors des apports.
	/// </summary>
	public class VinitecaAdditionalInformation{
		/// <summary>
		/// Numéro de l'information, entre 0 et <see cref="VinitecaParameters.MaxAdditionalInformations"/> non compris.
		/// </summary>
		[JsonPropertyName("number")]
		public int InformationNumber{get;internal set;}
		/// <summary>
		/// Libellé de l'information, pour l'affichage utilisateur dans le poste de travail.
		/// </summary>
		[JsonPropertyName("label")]
		public string Label{get;internal set;}
		/// <summary>
		/// Nom du champ.
		/// </summary>
		[JsonPropertyName("field")]
		public string FieldName{get;internal set;}
	}
}
