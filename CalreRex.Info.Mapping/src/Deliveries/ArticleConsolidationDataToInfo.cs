using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Deliveries;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Deliveries;

/// <summary>
/// Mappeur des données d'article de consolidation d'apport.
/// </summary>
public class ArticleConsolidationDataToInfo : AbstractGenericMapper<pappoar, ArticleConsolidationInfo>
{
    /// <summary>
    /// Transformation des données source en modèle métier.
    /// </summary>
    /// <param name="source">La source de données.</param>
    /// <param name="context">Le contexte de mapping.</param>
    /// <returns>Un <see cref="ArticleConsolidationInfo"/>.</returns>
    protected override ArticleConsolidationInfo DoTransformation(pappoar source, IMappingContext context)
    {
        // Copies the consolidation key columns as they are. Only the record number is converted,
        // with an explicit cast to long.
        var target = new ArticleConsolidationInfo
        {
            Article = source.CODART_AR,
            WeighedGrapeVariety = source.PSCEPA_PP,
            Ranking = source.PSAPPL_PP,
            Recipient = source.PSDEST_PP,
            Identifier = (long)source.NUMENR_XX,
            DeclarationProduct = source.PRODEC_PP,
            BatchProduct = source.LLDENO_PP,
            WeighedProduct = source.PSDENO_PP,
            DutySurfaceTown = source.SDCOMM_PP,
            OperationType = source.GENOPE_TO
        };

        return target;
    }
}
