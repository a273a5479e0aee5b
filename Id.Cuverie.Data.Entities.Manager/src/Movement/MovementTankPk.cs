/*
 * Identifies an mvtlcc row by movement, operation and tank. Tank is compared as a string in Equals
 * and matched against CODCUV_CU in the predicate, and all three properties feed the hash, which
 * keeps it consistent with equality.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public class MovementTankPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtlcc>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtlcc>>, IEquatable<MovementTankPk>
    {
        #region IPrimaryKey
        public required string MovementNumber { get; set; }
        public required string OperationNumber { get; set; }
        /// <summary>
        /// Required like the other parts, so constructing a key without a tank value does not
        /// compile.
        /// </summary>
        public required string Tank { get; set; }
        public override bool Equals(object? obj) => Equals(obj as MovementTankPk);
        public bool Equals(MovementTankPk? other)
            => other != null
                && MovementNumber == other.MovementNumber
                && OperationNumber == other.OperationNumber 
                && Tank == other.Tank;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.mvtlcc>? other) => Equals(other as MovementTankPk);
        public override int GetHashCode() => HashCode.Combine(MovementNumber, OperationNumber, Tank);
        /// <summary>
        /// Builds a new expression tree on each call; the tree refers back to this key, so editing
        /// its properties before the query runs changes what it selects.
        /// </summary>
        public Expression<Func<Model.mvtlcc, bool>> ToPredicate()
            => x => x.NUMMVT_MV.Equals(MovementNumber)
                && x.NUMOPE_MO.Equals(OperationNumber)
                && x.CODCUV_CU.Equals(Tank);
        #endregion
    }
}
