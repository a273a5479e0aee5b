/*
 * Business key for grape varieties (pcepage) that maps its code to a GrapeVarietyPk with the same
 * code.
 */
using BriroDor.Base;
using Id.Service.Base;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Business.Base
{
    public class GrapeVarietyKey : AbstractCodeBusinessKey<pcepage>
    {

        public override IPrimaryKey<pcepage> ToPrimaryKey()
        {
            return new GrapeVarietyPk()
            {
                Code = Code
            };
        }

    }
}
