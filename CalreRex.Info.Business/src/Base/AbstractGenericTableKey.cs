/*
 * Code-based business key base for rows of the generic table ptabfic.
 */
using CalreRex.Data.Entities.Model;
using Id.Service.Base;

namespace CalreRex.Info.Business.Base
{
    public abstract class AbstractGenericTableKey : AbstractCodeBusinessKey<ptabfic>
    {
    }
}
