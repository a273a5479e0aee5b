/*
 * Key for pdosent rows: ToPredicate builds an expression tree matching CODDOS_DO against the
 * inherited Code.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class DataFolderPk : AbstractCodePk<pdosent>
{
    public override Expression<Func<pdosent, bool>> ToPredicate()
    {
        return x => x.CODDOS_DO.Equals(Code);
    }
}
