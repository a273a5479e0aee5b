using System.Text.Json.Serialization;
namespace CalreRex.Info.Business.Harvest{
	/// <summary>
	/// Infos renseignées sur le lot à annoncer (Vinipass).
	/// </summary>
	public class BatchAnnouncementSettings{
		/// <summary>
		///	Utilisateur Vinibox.
		/// </summary>
		[JsonPropertyName("UserName")]
		public string UserName{get;set;}
		/// <summary>
		/// Identifiant de connexion WEBSOCKET du poste, pour savoir lequel informer.
		/// </summary>
		[JsonPropertyName("ConnectionId")]
		public string ConnectionId{get;set;}
		/// <summary>
		///	Identifiant de l'appareil de pesée.
		/// </summary>
		[JsonPropertyName("WeighingMachineId")]
		public string WeighingMachineId{get;set;}
		/// <summary>
		/// Identifiant du centre, au cas où l'utilisateur utilise n profils sur lesquels cet appareil serait connecté. permettra de mieux gérer si les appareils demandent à avoir des profils sur le poste de travail en local, ou intiemenet liés à l'application mobile (surtout si l'application mobile est hébergée sur un serveur autre que l'instance la plus en amont d'Apports Cloud)
		/// </summary>
		[JsonPropertyName("Center")]
		public string Center{get;set;}
	}
}
