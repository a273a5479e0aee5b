/*
 * Converts one mvtana analysis row into a TransferMovementSampleInfo, copying the sample code and
 * value unchanged. It reverses the rows CreateSamples builds in
 * TransferMovementInfoToMovementData, where both values pass through HandleString.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement.Transfer;

namespace Id.Cuverie.Info.Mapping.Movement.Transfer
{
    public class TransferMovementSampleDataToInfo
        : AbstractGenericMapper<mvtana, TransferMovementSampleInfo>
    {
        #region Overrides of AbstractGenericMapper<mvtana,TransferMovementSampleInfo>

        protected override TransferMovementSampleInfo DoTransformation(
            mvtana source, IMappingContext context)
        {
            return new TransferMovementSampleInfo() {
                SampleCode = source.CODANA_AT,
                SampleValue = source.VALANA_MA
            };
        }

        #endregion Overrides of AbstractGenericMapper<mvtana,TransferMovementSampleInfo>
    }
}
