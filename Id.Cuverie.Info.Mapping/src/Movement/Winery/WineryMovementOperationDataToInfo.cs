/*
 * Maps one operation row to a winery operation, with an optional blending part.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement.Winery;

namespace Id.Cuverie.Info.Mapping.Movement.Winery;

public class WineryMovementOperationDataToInfo : AbstractGenericMapper<mvtope, WineryMovementOperationInfo> {
	protected override WineryMovementOperationInfo DoTransformation(mvtope source, IMappingContext context) {
		var opInfo = new WineryMovementOperationInfo() {
			Operation = source.CODOPE_OP,
			MixingBatch = source.LOTMIX_XE,
			Volume = (decimal)source.VOLUME_MO,
			TanksCount = (byte)source.NBRCUV_MO,
			Observations = source.OBSERV_MO
		};

		// Blending stays null when the blending type is null or empty. A non-empty type alone
		// decides whether the blending part is filled.
		if (!string.IsNullOrEmpty(source.TYPASS_AA)) {
			opInfo.Blending = new WineryMovementOperationBlendingInfo() {
				Type = source.TYPASS_AA,
				BlendingProduct = source.CODPRO_AA,
				Project = source.PROJET_AA
			};
		}

		return opInfo;
	}
}
