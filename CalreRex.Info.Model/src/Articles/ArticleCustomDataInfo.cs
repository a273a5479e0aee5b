/*
 * Article variant of AbstractCustomDataInfo, adding no members of its own.
 */
using CalreRex.Info.Model.Base;

namespace CalreRex.Info.Model.Articles
{
	public class ArticleCustomDataInfo : AbstractCustomDataInfo
    {
 	}
}
