/*
 * Key for mvtpre rows that pairs a movement number with a group number and has no operation
 * number. Equality, the hash and the predicate use the same two strings, so a key that is equal in
 * memory selects the same row.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public class MovementPressPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtpre>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtpre>>, IEquatable<MovementPressPk>
    {
        #region IPrimaryKey
        public required string MovementNumber { get; set; }
        public required string GroupNumber { get; set; }
        public override bool Equals(object? obj) => Equals(obj as MovementPressPk);
        public bool Equals(MovementPressPk? other)
            => other != null
                && MovementNumber == other.MovementNumber
                && GroupNumber == other.GroupNumber;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.mvtpre>? other) => Equals(other as MovementPressPk);
        /// <summary>
        /// The hash uses exactly the fields Equals compares; mutating either one after storing the
        /// key in a hashed collection makes it unfindable.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(MovementNumber, GroupNumber);
        public Expression<Func<Model.mvtpre, bool>> ToPredicate()
            => x => x.NUMMVT_MV.Equals(MovementNumber)
                && x.NUMGRP_MP.Equals(GroupNumber);
        #endregion
    }
}
