/*
 * Maps a press movement row to a MovementPressInfo: the planned date and time columns become one
 * instant, the travel time string becomes a TimeSpan, Volume is cast to decimal, and Distance and
 * the remaining fields are copied as they are.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Info.Mapping.Movement;

public class MovementPressDataToInfo : AbstractGenericMapper<mvtpre, Model.Movement.MovementPressInfo>
{
	protected override Model.Movement.MovementPressInfo DoTransformation(mvtpre source, IMappingContext context)
	{
		return new Model.Movement.MovementPressInfo
		       {
			       MovementNumber = source.NUMMVT_MV,
			       GroupNumber = source.NUMGRP_MP,
			       MovementKind = source.TYPMVT_MV,
			       Third = source.CODTIE_TI,
			       PlannedInstant = MappingTools.MakeDateTime(source.DATENL_PL, source.HEUENL_PL),
			       TravelTime = MappingTools.StringToTimeSpan(source.TPSTRJ_TI),
			       Volume = (decimal)source.VOLUME_MP,
			       Distance = source.KILOME_XX,
			       Observations = source.OBSERV_MP,
			       SampleObservations = source.OBSANA_MP
		       };
	}
}
