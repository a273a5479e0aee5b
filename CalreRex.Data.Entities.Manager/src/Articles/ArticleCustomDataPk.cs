using CalreRex.Data.Entities.Manager.Base;
using System;
using System.Linq.Expressions;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Articles
{
    /// <summary>
    /// Identifiant métier d'une valeur de donnée personnalisé associée à un article (PARTCPA)
    /// </summary>
    public class ArticleCustomDataPk : AbstractTabficPk
    {
        /// <summary>
        /// Crée un objet de type <see cref="ArticleCustomDataPk"/> avec les informations passées en paramètres
        /// </summary>
        /// <param name="idxPart">Index de la donnée personnalisée</param>
        public ArticleCustomDataPk(int idxPart):base("PART"+idxPart.ToString("00"))
        {
            
        }
    }
}
