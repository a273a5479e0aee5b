/*
 * Writes an oenological product addition info back into an mvtpoa row, reversing the data-to-info
 * mapping for the same row type. String fields pass through MappingTools.HandleString, the date
 * through ToDateString and the flag through BoolToString.
 */
using Id.Common.Mapping;
using Id.Cuverie.Model.Movement.Common;

namespace Id.Cuverie.Info.Mapping.Movement.Common
{
    public class AbstractMovementOenologicalProductAddingInfoToData<T> : AbstractGenericMapper<T, Cuverie.Data.Entities.Model.mvtpoa> where T : AbstractOenologicalProductAddingInfo, new()
    {
        protected override Cuverie.Data.Entities.Model.mvtpoa DoTransformation(T source, IMappingContext context)
        {
            Cuverie.Data.Entities.Model.mvtpoa data = new Cuverie.Data.Entities.Model.mvtpoa();

            // An UpdateMappingContext replaces the fresh entity with the existing one, so any
            // columns not set below keep their current values.
            if (context is UpdateMappingContext<Cuverie.Data.Entities.Model.mvtpoa> update)
            {
                data = update.Data;
            }

            data.PROORI_OA = MappingTools.HandleString(source.Product);
            data.NUMLOT_OA = MappingTools.HandleString(source.Batch);
            data.QTEORI_OA = (double)source.Quantity;
            data.OBSERV_OA = MappingTools.HandleString(source.Observation);
            data.SITORI_OA = MappingTools.HandleString(source.Site);
            data.LIEORI_OA = MappingTools.HandleString(source.Location);
            data.TIEORI_OA = MappingTools.HandleString(source.Third);
            data.DATLIM_OA = MappingTools.ToDateString(source.Date);
            data.MAJSTK_OA = MappingTools.BoolToString(source.Update);

            return data;
        }
    }
}
