using CalreRex.Info.Model.Articles;
using CalreRex.Info.Service.Base;

namespace CalreRex.Info.Service.Articles
{
    /// <summary>
    /// Custom data of articles, read by index and code.
    /// </summary>
    public interface IArticleCustomDataServices : ICustomDataServices<ArticleCustomDataInfo>
    {
    }
}
