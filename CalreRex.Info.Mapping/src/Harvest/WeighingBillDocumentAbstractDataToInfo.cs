/*
 * Converts a WeighingBillDocumentAbstract into its info form. It copies the year, center, document
 * number and document hash, and renames DocumentNumber to DocNumber.
 */
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Harvest
{
    public class WeighingBillDocumentAbstractDataToInfo : AbstractGenericMapper<WeighingBillDocumentAbstract, WeighingBillDocumentAbstractInfo>
    {
        protected override WeighingBillDocumentAbstractInfo DoTransformation(WeighingBillDocumentAbstract source, IMappingContext context)
        {
            // Straight copy with no conversion. The hash value is passed through unchanged.
            return new WeighingBillDocumentAbstractInfo()
            {
                Year = source.Year,
                Center = source.Center,
                DocNumber = source.DocumentNumber,
                DocumentHash = source.DocumentHash
            };
        }
    }
}
