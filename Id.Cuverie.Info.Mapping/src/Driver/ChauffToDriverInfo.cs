/*
 * Maps a chauff row to a DriverInfo with the driver's code and name and its CODTRA_TR, the same
 * column that CarrierInfo's code comes from.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Driver;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Driver
{
    public class ChauffToDriverInfo : AbstractGenericMapper<chauff, DriverInfo>
    {
        protected override DriverInfo DoTransformation(chauff source, IMappingContext context)
        {
            return new DriverInfo
            {
                Code = source.CODCHA_CF,
                Libelle = source.NOMCHA_CF,
                Transporteur = source.CODTRA_TR
            };
        }
    }
}
