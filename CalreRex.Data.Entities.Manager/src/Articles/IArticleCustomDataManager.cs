/*
 * Article custom data contract with the ITabficManager members, adding none.
 */
using CalreRex.Data.Entities.Manager.Base;

namespace CalreRex.Data.Entities.Manager.Articles;

public interface IArticleCustomDataManager : ITabficManager
{
}
