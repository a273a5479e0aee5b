/*
 * Identifies one mvtlig row by movement, operation, line type and line number. All four strings
 * take part in equality, the hash and the generated predicate, so the in-memory identity of a key
 * matches the row it selects.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public class MovementLinePk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtlig>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtlig>>, IEquatable<MovementLinePk>
    {
        #region IPrimaryKey
        public required string MovementNumber { get; set; }
        public required string OperationNumber { get; set; }
        /// <summary>
        /// Type is matched against TYPLIG_ML, so two lines with the same number but different types
        /// are different keys.
        /// </summary>
        public required string Type { get; set; }
        public required string LineNumber { get; set; }
        public override bool Equals(object? obj) => Equals(obj as MovementLinePk);
        public bool Equals(MovementLinePk? other)
            => other != null
                && MovementNumber == other.MovementNumber
                && OperationNumber == other.OperationNumber
                && Type == other.Type 
                && LineNumber == other.LineNumber;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.mvtlig>? other) => Equals(other as MovementLinePk);
        public override int GetHashCode() => HashCode.Combine(MovementNumber, OperationNumber, Type, LineNumber);
        /// <summary>
        /// The expression tree captures this instance, so it uses the property values current when
        /// the query is evaluated, not when ToPredicate was called.
        /// </summary>
        public Expression<Func<Model.mvtlig, bool>> ToPredicate()
            => x => x.NUMMVT_MV.Equals(MovementNumber)
                && x.NUMOPE_MO.Equals(OperationNumber)
                && x.TYPLIG_ML.Equals(Type)
                && x.NUMLIG_ML.Equals(LineNumber);
        #endregion
    }
}
