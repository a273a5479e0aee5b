/*
 * Maps a movement preassignment row to a MovementPreaffectationInfo, keeping the movement,
 * operation and line numbers that tie it to a movement line.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.WineTank;
using Id.Common.Tools;

namespace Id.Cuverie.Info.Mapping.Movement;

public class MovementPreaffectationDataToInfo : AbstractGenericMapper<mvtaff, Model.Movement.MovementPreaffectationInfo>
{
	protected override Model.Movement.MovementPreaffectationInfo DoTransformation(mvtaff source, IMappingContext context)
	{
		// MovementDate holds only what StringToDate returns, and the tank state is parsed straight
		// from FERMOU_CU into ExtendedOpenCloseState, without the HandleString step the movement
		// line mapping applies first.
		return new Model.Movement.MovementPreaffectationInfo()
		       {
			       MovementNumber = source.NUMMVT_MV,
			       OperationNumber = source.NUMOPE_MO,
			       LineNumber = source.NUMLIG_ML,
			       MovementDate = MappingTools.StringToDate(source.DATMVT_MV),
			       WineTank = source.CODCUV_CU,
			       Product = source.CODPRO_PR,
			       WineTankState = EnumHelper.ToEnum<ExtendedOpenCloseState>(source.FERMOU_CU),
			       Volume = (decimal)source.VOLUME_ML,
			       Validee = MappingTools.StringToBool(source.PAFVAL_MF)
		       };
	}
}
