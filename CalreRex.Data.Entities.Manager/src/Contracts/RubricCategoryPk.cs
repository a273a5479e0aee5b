/*
 * Matches a prubcat row whose CODCAR_RC column equals the inherited Code, as a translatable
 * expression tree.
 */
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Contracts;

public class RubricCategoryPk : AbstractCodePk<prubcat>
{
    public override Expression<Func<prubcat, bool>> ToPredicate()
    {
        return x => x.CODCAR_RC.Equals(Code);
    }
}
