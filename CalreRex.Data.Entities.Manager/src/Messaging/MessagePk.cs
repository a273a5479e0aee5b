/*
 * Key for pmobmsg rows: ToPredicate builds an expression that compares IDTMSG_MM with the
 * inherited Identifier, usable in LINQ queries.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Messaging
{
    public class MessagePk : AbstractIdentifierPk<pmobmsg>
    {
        public override Expression<Func<pmobmsg, bool>> ToPredicate() =>
            x => x.IDTMSG_MM!.Equals(Identifier);
    }
}
