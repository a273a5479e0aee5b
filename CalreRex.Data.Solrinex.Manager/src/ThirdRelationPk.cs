/*
 * Key for grelent rows matched by Identifier on IDRELT_RE instead of by a code string.
 */
using System.Linq.Expressions;

using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public class ThirdRelationPk : AbstractIdentifierPk<grelent>
{
    public override Expression<Func<grelent, bool>> ToPredicate()
        => x => x.IDRELT_RE.Equals(Identifier);
}
