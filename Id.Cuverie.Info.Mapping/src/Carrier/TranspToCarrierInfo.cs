/*
 * Maps a transp row to a CarrierInfo, copying only the carrier code and name; no other transp
 * column reaches the result.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Carrier;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Carrier
{
    public class TranspToCarrierInfo : AbstractGenericMapper<transp, CarrierInfo>
    {
        protected override CarrierInfo DoTransformation(transp source, IMappingContext context)
        {
            return new CarrierInfo
            {
                Code = source.CODTRA_TR,
                Libelle = source.NOMTRA_TR
            };
        }
    }
}
