/*
 * Adds transfer-specific header fields on top of the shared movement header mapping.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Mapping.Movement.Common;
using Id.Cuverie.Model.Movement.Transfer;

namespace Id.Cuverie.Info.Mapping.Movement.Transfer;

public class TransferMovementDataToInfo : AbstractMovementDataToInfo<TransferMovementInfo> {

	protected override TransferMovementInfo DoTransformation(mvtent source, IMappingContext context) {
		// The base mapping runs first, so the common fields are set before these are added.
		// PlannedInstant combines separate date and hour columns.
		TransferMovementInfo result = base.DoTransformation(source, context);
		result.ExpeditionSite = source.CPTSER_MV;
		result.Cistern = source.CODCIT_CI;
		result.Driver = source.CODCHA_CF;
		result.Label = source.LIBMVT_MV;
		result.PlannedInstant = MappingTools.MakeDateTime(source.DATENL_PL, source.HEUENL_PL);
		result.LapNumber = MappingTools.ZeroLeadStringToNumeric<short>(source.NOTOUR_PL);
		result.ThirdsList = source.LSTTIE_MV;
		result.Grouping = MappingTools.StringToBool(source.PREGRP_MV);
		return result;
	}

}
