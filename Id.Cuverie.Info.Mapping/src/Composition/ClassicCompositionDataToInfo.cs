/*
 * Maps a compoc classic composition line to a ClassicCompositionInfo. Product, line type, third
 * party, cru hierarchy, grape, colour, fraction, origin, year, marc, claim, parcel, lot and
 * percentage are copied as they stand.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Composition;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Composition
{
    public class ClassicCompositionDataToInfo : AbstractGenericMapper<compoc, ClassicCompositionInfo>
    {
        protected override ClassicCompositionInfo DoTransformation(compoc source, IMappingContext context)
        {
            // PRCECH_CC is the only column that is cast, to int for PourcentEchelleCru;
            // Observations takes its value from TYPMAR_PL.
            return new ClassicCompositionInfo
            {
                Produit = source.CODPRO_PR,
                TypeLigne = source.REFTMP_CV,
                TypeTiers = source.TYPTIE_TI,
                Tiers = source.CODTIE_TI,
                GrandeFamilleCru = source.CODGFC_GF,
                FamilleCru = source.CODFCR_FC,
                Region = source.CODREG_RE,
                Cru = source.CODCRU_CR,
                Cepage = source.CODCEP_CE,
                Couleur = source.COULEU_CE,
                PourcentEchelleCru = (int)source.PRCECH_CC,
                TypeFraction = source.CODTFR_FT,
                Origine = source.CODORI_OG,
                Annee = source.ANNEEV_PL,
                NumeroMarc = source.NOMARC_MC,
                Observations = source.TYPMAR_PL,
                Revendication = source.CODREV_RV,
                NumeroParcelle = source.PARCEL_MC,
                NumeroLot = source.NUMLOT_MC,
                Pourcentage = source.POURCE_CV,
            };
        }
    }
}
