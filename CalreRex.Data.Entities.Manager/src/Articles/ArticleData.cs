/*
 * Groups an article row with its related unit, family, stage and appellation category rows.
 */
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Articles;

public record ArticleData(particl Article,
    punifac Unit,
    pfamart Family,
    pstdstk Stage,
    pcatapp AppellationCategory);
