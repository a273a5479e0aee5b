using System.Threading.Tasks;
using CalreRex.Data.Entities;
namespace CalreRex.Info.Business.Parameters{
	public class WeighingSettings:ILoadableParameters{
		/// <summary>
		/// Destiné à la gestion de la pluralité de comptes gestionnaires.
		/// <para>Si <c>true</c>, la sélection du destinataire des apports qui seront pesés sera obligatoire.</para>
		/// </summary>
		public bool WithRecipients{get;set;}
		/// <inheritdoc/>
		public async Task LoadParameters(IDalApports dal){
			// If the parameter is missing, recipient selection stays optional.
			WithRecipients=await new ParametersHelper(dal).GetBoolParameter("PESE_DESTIN_GEST",defaultValue: false);
		}
	}
}
