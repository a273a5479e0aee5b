/*
 * Validates a surface identifier by requiring its CustomData array to hold exactly five entries;
 * it holds no state, so a new instance is used for each surface.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Deliveries;
using CalreRex.Info.Model.Harvest;
using Id.Common.Builder;
using Id.Common.Condition;
using Id.Common.Validation;
using BriroDor;
using BriroDor.Base;

namespace CalreRex.Info.Business.Deliveries
{
	public class SurfaceIdentifierValidator : AbstractAsyncValidator<SurfaceIdentifier>
	{

		public SurfaceIdentifierValidator()
		{
		}

		/// <summary>
		/// obj itself is read without a null check, so callers pass only non-null surfaces, as the
		/// delivery validator does.
		/// </summary>
		protected override async System.Threading.Tasks.Task DoValidation(SurfaceIdentifier obj, ValidationResult result, System.Threading.CancellationToken cancellationToken = default) 
		{
			// A surface with no array is counted as size 0, so it fails the size check.
			Check(result, Conditions.IsEqualTo(5), obj.CustomData?.Length ?? 0, "Particularites", "Le tableau de particularités doit avoir une taille de 5");
		}
	}
}
