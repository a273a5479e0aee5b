/*
 * Business key for tare units: ToPrimaryKey copies the code into a TareUnitPk so the punites row
 * can be addressed.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Base;

public class TareUnitKey : AbstractCodeBusinessKey<punites>
{
    public override IPrimaryKey<punites> ToPrimaryKey()
    {
        return new TareUnitPk
        {
            Code = Code
        };
    }
}
