using BriroDor.Base;
using Id.Common.Mapping;

using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Base;

namespace CalreRex.Info.Business.Counter
{
	/// <summary>
	/// Holds the counter type codes; the private constructor keeps it a bag of constants that is
	/// never instantiated.
	/// </summary>
	public sealed class CounterKind
	{
		private CounterKind() { /* Interdit la construction de cette class */ }

		/// <summary>
		/// Le compteur des lots de raisin en attente de réception permmettant de générer les IDs des lots.
		/// </summary>
		public static readonly string WaitingGrapeBatch = "LOT_A";

		/// <summary>
		/// Le compteur des lots de raisin permmettant de générer les IDs des lots.
		/// </summary>
		public static readonly string StandardGrapeBatch = "LOT_L";

		/// <summary>
		/// Le compteur permettant de générer les numéros de transfert de lots.
		/// </summary>
		public static readonly string GrapeBatchTransfer = "TRALOT";

		/// <summary>
		/// Le compteur permettant de générer les numéros de transfert de palettes.
		/// </summary>
		public static readonly string PalettesBatchTransfer = "PLOTTR";

		/// <summary>
		/// Le compteur des transfers de lots permettant de générer les numéros des lots.
		/// </summary>
		public static readonly string WeighingBillTransfer = "BONTRS";

		/// <summary>
		/// Le compteur des bons de pesée permettant de générer les numéros d'apports.
		/// </summary>
		public static readonly string WeighingBill = "BONPES";

		/// <summary>
		/// Le compteur des bons de pesée permettant de générer les numéros d'entrée.
		/// </summary>
		public static readonly string WeighingInputNumber = "NUMSAI";

		/// <summary>
		/// Le compteur des bons de pesée temporaires permettant de générer les numéros d'apports.
		/// </summary>
		public static readonly string TemporaryWeighingBill = "BONTMP";

		/// <summary>
		/// Le compteur des bons de pesée temporaires permettant de générer les numéros d'entrée.
		/// </summary>
		public static readonly string TemporaryWeighingInputNumber = "SAITMP";

		/// <summary>
		/// Le compteur des apports en marc permettant de générer les numéros d'apport.
		/// </summary>
		public static readonly string Marc = "PMARCS";

		/// <summary>
		/// Le compteur permettant de générer les ID des bons de pesée (dernier caractère du champ BONSAI).
		/// </summary>
		public static readonly string SharingModeWeighingCounter = "CPTMEX";

		/// <summary>
		/// Le compteur permettant de générer les ID des bons de pesée (avant dernier caractère du champ BONSAI).
		/// </summary>
		public static readonly string CenterWeighingCounter = "PESCEN";

		/// <summary>
		/// Le compteur permettant de générer les codes des mouvements des paniers. 
		/// </summary>
		public static readonly string BasketMovement = "PANMVT";

		/// <summary>
		/// Le compteur des mouvements de récipients lors d'un transfert de Lot.
		/// </summary>
		public static readonly string RecipientTransfer = "TRADST";

		/// <summary>
		/// Le compteur permettant de générer les ID des instructions de facturation.
		/// </summary>
		public static readonly string FacturationInstruction = "ORDFAC";

		/// <summary>
		/// Le compteur permettant de générer les n° du RUM (Mandat Sepa).
		/// </summary>
		public static readonly string RumNumber = "RUMTIE";

		/// <summary>
		/// Le compteur permettant de générer les n° d'adhésion
		/// </summary>
		public static readonly string AdhesionNumber = "NUMADH";

	}
}
