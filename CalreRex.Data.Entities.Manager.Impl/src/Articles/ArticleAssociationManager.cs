/*
 * Data-access manager for partass rows, whose key is NUMENR_XX, with 0 returned when the entity is
 * null.
 */
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Articles;

public class ArticleAssociationManager : AbstractManager<partass, uint>, IArticleAssociationManager
{
    public override uint GetKey(partass? obj) => obj?.NUMENR_XX ?? 0;
}
