/*
 * Builds a new VineyardInfo from a cru row by copying six columns into it field for field, with no
 * conversion.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Base;

namespace Id.Cuverie.Info.Mapping.Base;

public class CruToVineyardInfo : AbstractGenericMapper<cru, VineyardInfo>
{
    /// <summary>
    /// The context is never read, so each call returns a new object even when an update context is
    /// passed.
    /// </summary>
    protected override VineyardInfo DoTransformation(cru source, IMappingContext? context)
    {
        var result = new VineyardInfo
        {
            Code = source.CODCRU_CR,
            Libelle = source.LIBCRU_CR,
            CodeDepartement = source.CODDEP_RE,
            CodeRegion = source.CODREG_RE,
            CodeFamilleCru = source.CODFCR_FC,
            OrdreDegustation = source.ORDDEG_XX,
        };
        return result;
    }
}
