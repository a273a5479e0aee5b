/*
 * Copies the analysis code and value of a stored sample record into sample info. The movement and
 * operation keys are not carried over.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Mapping;
using Id.Cuverie.Model.Movement.InputOutput;

namespace Id.Cuverie.Info.Mapping.Movement.InputOutput
{

    public class IoMovementSampleDataToInfo : AbstractGenericMapper<mvtana, IoMovementSampleInfo>
    {

        protected override IoMovementSampleInfo DoTransformation(mvtana source, IMappingContext context)
        {
            return new IoMovementSampleInfo
            {
                SampleCode = source.CODANA_AT,
                SampleValue = source.VALANA_MA
            };
        }

    }
}
