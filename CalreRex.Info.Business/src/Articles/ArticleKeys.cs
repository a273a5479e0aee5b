/*
 * Business keys for articles, units and article custom data, each turning its Code into the
 * matching primary key object.
 */
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Articles;

public class ArticleKey : AbstractCodeBusinessKey<particl>
{
    public override IPrimaryKey<particl> ToPrimaryKey()
    {
        return new ArticlePk { Code = Code };
    }
}

public class UnitKey : AbstractCodeBusinessKey<punifac>
{
    public override IPrimaryKey<punifac> ToPrimaryKey()
    {
        return new UnitPk { Code = Code };
    }
}

/// <summary>
/// The index given to the constructor goes to the base class and is also captured to build the
/// primary key.
/// </summary>
public class ArticleCustomDataKey(int index) : AbstractCustomDataKey(index)
{
    public override IPrimaryKey<ptabfic> ToPrimaryKey()
    {
        return new ArticleCustomDataPk(index)
        {
            Code = Code
        };
    }
}
