using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Model;
using Id.Common.Text;

namespace CalreRex.Info.Business.Articles
{
    /// <summary>
    /// Family natures of the articles (the StockNature codes).
    /// </summary>
    public static class ArticleFamily
    {
        public const string RAI = "RAI";
        public const string BOU = "BOU";
        public const string CRC = "CRC";
        public const string FRN = "FRN";
        public const string DIV = "DIV";
    }

    /// <summary>
    /// Which stock data an article carries, from its family nature: grapes and wines have a
    /// year, wines and bottles a batch, and an article with a default location is stored by
    /// location.
    /// </summary>
    public static class ArticleHelper
    {
        public static bool HandleYear(this ArticleData article)
        {
            return article.Family != null && article.Family.NATURE_FA.IsOneOf(ArticleFamily.RAI, ArticleFamily.CRC);
        }

        public static bool HandleBatch(this ArticleData article)
        {
            return article.Family != null && article.Family.NATURE_FA.IsOneOf(ArticleFamily.CRC, ArticleFamily.BOU);
        }

        public static bool HandleLocations(ArticleData article, ptypmos modelType, psocstk companyStockParams)
        {
            return companyStockParams != null && article.Family != null && article.Family.GSTSTK_FA
                && !string.IsNullOrEmpty(article.Article.CODEMP_EM);
        }
    }
}
