/*
 * Two-part key for mvtope rows: a movement number and an operation number. Several other movement
 * keys extend this pair with more fields, and their predicates begin with the same clauses on
 * NUMMVT_MV and NUMOPE_MO.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public class MovementOperationPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtope>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtope>>, IEquatable<MovementOperationPk>
    {
        #region IPrimaryKey
        public required string MovementNumber { get; set; }
        public required string OperationNumber { get; set; }
        public override bool Equals(object? obj) => Equals(obj as MovementOperationPk);
        /// <summary>
        /// Both parts must match, and string == is ordinal and case-sensitive, so "A1" and "a1" are
        /// different operations.
        /// </summary>
        public bool Equals(MovementOperationPk? other)
            => other != null
                && MovementNumber == other.MovementNumber
                && OperationNumber == other.OperationNumber;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.mvtope>? other) => Equals(other as MovementOperationPk);
        public override int GetHashCode() => HashCode.Combine(MovementNumber, OperationNumber);
        public Expression<Func<Model.mvtope, bool>> ToPredicate()
            => x => x.NUMMVT_MV.Equals(MovementNumber)
                && x.NUMOPE_MO.Equals(OperationNumber);
        #endregion
    }
}
