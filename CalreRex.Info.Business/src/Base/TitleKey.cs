/*
 * Generic-table key for titles: ToPrimaryKey puts the code into a TitlePk over the ptabfic table.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Info.Business.Base;

public class TitleKey : AbstractGenericTableKey
{
    public override IPrimaryKey<ptabfic> ToPrimaryKey()
    {
        return new TitlePk()
        {
           Code = Code
        };
    }
}
