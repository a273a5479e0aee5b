/*
 * Maps ptabfic rows to ArticleCustomDataInfo using only the shared code-table mapping, adding no
 * fields of its own.
 */
namespace CalreRex.Info.Mapping.Articles;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Mapping.Base;
using CalreRex.Info.Model.Articles;

public class ArticleCustomDataDataToInfo : AbstractTabficDataToInfo<ArticleCustomDataInfo>
{
    // Empty
}
