/*
 * Maps a movement operation row to a MovementOperationInfo in one object initializer, copying
 * codes, counts and texts unchanged, merging the operation date and time columns with MakeDateTime
 * and turning the justification and preassignment flags into booleans.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Info.Mapping.Movement;

public class MovementOperationDataToInfo : AbstractGenericMapper<mvtope, Model.Movement.MovementOperationInfo>
{
	protected override Model.Movement.MovementOperationInfo DoTransformation(mvtope source, IMappingContext context)
	{
		// The volumes, the pigeage amount and the profit or loss volume are cast to decimal and
		// the tank count to int, while Kilos and ConversionCoefficient keep the row's own types.
		// Platform reads NOQUAI_MV, the same column name the movement header mapping uses for
		// PlatformNumber.
		return new Model.Movement.MovementOperationInfo()
		       {
			       MovementNumber                 = source.NUMMVT_MV,
			       OperationNumber                = source.NUMOPE_MO,
			       Operation                      = source.CODOPE_OP,
			       DateHeureOperation             = MappingTools.MakeDateTime(source.DATOPE_MO, source.HEUOPE_MO),
			       Pigeage                        = (decimal)source.PIGEAG_MO,
			       MiscCode                       = source.CODDIV_MO,
			       Claim                          = source.CODREV_RV,
			       Kilos                          = source.NBKILO_XX,
			       ConversionCoefficient          = source.COEFKV_XX,
			       Volume                         = (decimal)source.VOLUME_MO,
			       RealVolume                     = (decimal)source.VOLREL_MO,
			       TanksCount                     = (int)source.NBRCUV_MO,
			       ProfitLossVolume               = (decimal)source.DIFFER_MO,
			       ProfitLossJustified            = MappingTools.StringToBool(source.JUSTIF_MO),
			       AssemblyType                   = source.TYPASS_AA,
			       AssemblyProject                = source.PROJET_AA,
			       PreparationPersonsCount        = source.NBPPRE_MO,
			       ExecutionPersonsCount          = source.NBPEXE_MO,
			       Observations                   = source.OBSERV_MO,
			       Observations2                  = source.OBSERV_XX,
			       MixtionBatchNumber             = source.LOTMIX_XE,
			       PressCustomData                = source.CPRPAR_PR,
			       Preassigned                    = MappingTools.StringToBool(source.LGPREA_MO),
			       PreassignDeletion              = source.PRFSUP_MO,
			       LeadNumber                     =source.PLOMBM_MO,
			       Platform = source.NOQUAI_MV
		       };
	}
}
