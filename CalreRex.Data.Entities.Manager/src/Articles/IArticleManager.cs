using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace CalreRex.Data.Entities.Manager.Articles
{
    /// <summary>
    /// Interface pour lire et modifier des articles <see cref="particl"/>
    /// </summary>
    public interface IArticleManager : IManager<particl, uint>
    {
        /// <summary>
        /// Retourne les articles avec leurs données
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="articles">codes des articles dont on veut les règles de passage</param>
        /// <returns>le paramétrage de chaque article passé en paramètre</returns>
        Task<IList<ArticleData>> GetArticlesWithData(ILanteNiaDal dal,IEnumerable<string> articles);
    }
}
