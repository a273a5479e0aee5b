/*
 * Turns a movement line into a winery gap entry, either a gain or a loss, with its tank, product
 * and volumes.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement.Winery;

namespace Id.Cuverie.Info.Mapping.Movement.Winery;

public class WineryMovementOperationGapDataToInfo : AbstractGenericMapper <mvtlig, WineryMovementOperationGapInfo > {
	protected override WineryMovementOperationGapInfo DoTransformation(mvtlig source, IMappingContext context) {

		// The comparison is case-sensitive. Only origin type "D" gives a gain, read from the
		// destination columns. Any other value falls through to a loss, read from the origin
		// columns.
		if (source.TYPORI_ML.Equals("D")) {
			return new WineryMovementOperationGapInfo {
				Kind = GapKind.Gain,
				Product = source.PRODES_ML,
				Tank = source.CODDES_ML,
				GapVolume = (decimal)source.VOLUME_ML,
				FinalVolume = (decimal)source.VOFDES_ML
			};
		}
		
		return new WineryMovementOperationGapInfo() {
			Kind = GapKind.Loss,
			Product = source.PROORI_ML,
			Tank = source.CODORI_ML,
			GapVolume = (decimal)source.VOLUME_ML,
			FinalVolume = (decimal)source.VOFORI_ML
		};

	}
}
