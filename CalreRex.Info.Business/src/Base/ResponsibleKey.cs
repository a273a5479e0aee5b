/*
 * Business key for responsibles: ToPrimaryKey copies the code into a ResponsiblePk so the prespon
 * row can be addressed.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Base;

public class ResponsibleKey : AbstractCodeBusinessKey<prespon>
{
    public override IPrimaryKey<prespon> ToPrimaryKey()
    {
        return new ResponsiblePk
        {
            Code = Code
        };
    }
}
