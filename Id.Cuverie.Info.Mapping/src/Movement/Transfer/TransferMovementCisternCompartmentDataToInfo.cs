/*
 * Maps one operation row to a transfer cistern-compartment entry. Volumes are cast to decimal, and
 * the zero-led compartment number and the release flag are converted by MappingTools helpers.
 */
using Id.Common.Mapping;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement.Transfer;

namespace Id.Cuverie.Info.Mapping.Movement.Transfer;

public class TransferMovementCisternCompartmentDataToInfo : AbstractGenericMapper<mvtope, TransferMovementCisternCompartmentInfo> {

	protected override TransferMovementCisternCompartmentInfo DoTransformation(mvtope source, IMappingContext context) {
		// ReleaseControl is always a new object here. Only its Released flag comes from the row.
		return new TransferMovementCisternCompartmentInfo() {
			CompartmentNumber = MappingTools.ZeroLeadStringToNumeric<int>(source.NUMOPE_MO),
			Operation = source.CODOPE_OP,
			Pigeage = (decimal)source.PIGEAG_MO,
			Claim = source.CODREV_RV,
			Volume = (decimal)source.VOLUME_MO,
			LeadNumber = source.PLOMBM_MO,
			Observations = source.OBSERV_MO,
			ReleaseControl = new ReleaseControlInformations {
				Released = MappingTools.StringToBool(source.CLCLIB_MO)
			}
		};
	}

}
