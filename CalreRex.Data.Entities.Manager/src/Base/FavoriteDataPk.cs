/*
 * Key for pfavdon rows: ToPredicate builds an expression tree comparing IDTFAV_FD with the
 * inherited Identifier value.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class FavoriteDataPk : AbstractIdentifierPk<pfavdon>
{
    public override Expression<Func<pfavdon, bool>> ToPredicate()
    {
        return x => x.IDTFAV_FD.Equals(Identifier);
    }
}
