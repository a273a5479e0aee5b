using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Manager.Impl.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Articles;

public class ArticleCustomDataManager : AbstractCustomDataManager, IArticleCustomDataManager
{
    /// <summary>
    /// Hands the base the "PART" code, the caller's idxPart and 15, so article custom data is
    /// handled by the shared base logic.
    /// </summary>
    public ArticleCustomDataManager(int idxPart) : base("PART", idxPart, 15)
    {
    }
}
