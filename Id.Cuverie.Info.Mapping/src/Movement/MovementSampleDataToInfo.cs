/*
 * Copies a movement sample row into a MovementSampleInfo field by field with no conversion:
 * movement number, operation number, sample code and sample value.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Info.Mapping.Movement;

public class MovementSampleDataToInfo : AbstractGenericMapper<mvtana, Model.Movement.MovementSampleInfo>
{
	protected override Model.Movement.MovementSampleInfo DoTransformation(mvtana source, IMappingContext context)
	{
		return new Model.Movement.MovementSampleInfo
		       {
			       MovementNumber = source.NUMMVT_MV,
			       OperationNumber = source.NUMOPE_MO,
			       SampleCode = source.CODANA_AT,
			       SampleValue = source.VALANA_MA
		       };
	}
}
