/*
 * Turns a stored press record back into press info. The two-digit group number written by
 * CreatePresses, such as "03", is converted through ZeroLeadStringToNumeric. The separate planned
 * date and time strings are joined by MappingTools.MakeDateTime, and the travel time is parsed
 * back into a TimeSpan.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Mapping;
using Id.Cuverie.Model.Movement.InputOutput;

namespace Id.Cuverie.Info.Mapping.Movement.InputOutput
{

    public class IoMovementPressDataToInfo : AbstractGenericMapper<mvtpre, IoMovementPressInfo>
    {

        protected override IoMovementPressInfo DoTransformation(mvtpre source, IMappingContext context)
        {
            return new IoMovementPressInfo
            {
                GroupNumber = source.NUMGRP_MP.ZeroLeadStringToNumeric(0),
                Third = source.CODTIE_TI,
                PlannedInstant = MappingTools.MakeDateTime(source.DATENL_PL, source.HEUENL_PL),
                TravelTime = source.TPSTRJ_TI.StringToTimeSpan(),
                Distance = source.KILOME_XX,
                Volume = (decimal)source.VOLUME_MP,
                Observations = source.OBSERV_MP,
                SampleObservations = source.OBSANA_MP
            };
        }

    }
}
