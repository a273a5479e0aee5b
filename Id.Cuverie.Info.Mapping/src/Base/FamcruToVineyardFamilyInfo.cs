/*
 * Builds a new VineyardFamilyInfo from a famcru row by copying seven columns one to one, including
 * the grand-family, fraction type, colour and default site codes.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Base;

namespace Id.Cuverie.Info.Mapping.Base;

public class FamcruToVineyardFamilyInfo : AbstractGenericMapper<famcru, VineyardFamilyInfo>
{
    /// <summary>
    /// The mapping context is ignored, so every call creates a new object instead of filling an
    /// existing one.
    /// </summary>
    protected override VineyardFamilyInfo DoTransformation(famcru source, IMappingContext? context)
    {
        var result = new VineyardFamilyInfo()
        {
            Code = source.CODFCR_FC,
            Label = source.LIBFCR_FC,
            VineyardGrandFamily = source.CODGFC_GF,
            FractionType = source.CODTFR_FT,
            Color = source.COULEU_CE,
            TastingOrder = source.ORDDEG_XX,
            DefaultSite = source.CODSIT_SE,
        };
        return result;
    }
}
