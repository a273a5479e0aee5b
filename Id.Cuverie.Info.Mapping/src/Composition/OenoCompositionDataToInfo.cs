/*
 * Maps a compoe oenological composition line to an OenoCompositionInfo. It copies product, tank,
 * line type, component product, lot number, tank volume, quantity and third-party code directly,
 * with no conversion, and ignores the context.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Composition;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Composition
{
    public class OenoCompositionDataToInfo : AbstractGenericMapper<compoe, OenoCompositionInfo>
    {
        protected override OenoCompositionInfo DoTransformation(compoe source, IMappingContext context)
        {
            return new OenoCompositionInfo
            {
                CodeProduit = source.CODPRO_PR,
                CodeCuve = source.CODCUV_CU,
                TypeLigne = source.REFTMP_CN,
                CodeProduitComposant = source.CODPRO_CN,
                NumeroLotProduit = source.NUMLOT_ML,
                VolumeCuve = source.VOLCUV_CW,
                Quantite = source.QUANTI_CW,
                CodeTiers = source.CODTIE_CN
            };
        }
    }
}
