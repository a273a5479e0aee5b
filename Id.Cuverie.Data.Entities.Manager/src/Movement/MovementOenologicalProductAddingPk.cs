/*
 * Selects one mvtpoa row by movement, operation, line type and line number. Equality and hashing
 * cover all four strings, and the predicate maps LineType and LineNumber to TYPLIG_OA and
 * NUMLIG_OA, the _OA columns rather than the _ML ones the mvtlig key uses.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public class MovementOenologicalProductAddingPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtpoa>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtpoa>>, IEquatable<MovementOenologicalProductAddingPk>
    {
        #region IPrimaryKey
        public required string MovementNumber { get; set; }
        public required string OperationNumber { get; set; }
        /// <summary>
        /// LineType and LineNumber are both required, so an object initializer that omits either
        /// does not compile.
        /// </summary>
        public required string LineType { get; set; }
        public required string LineNumber { get; set; }
        public override bool Equals(object? obj) => Equals(obj as MovementOenologicalProductAddingPk);
        public bool Equals(MovementOenologicalProductAddingPk? other)
            => other != null
                && MovementNumber == other.MovementNumber
                && OperationNumber == other.OperationNumber
                && LineType == other.LineType
                && LineNumber == other.LineNumber;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.mvtpoa>? other) => Equals(other as MovementOenologicalProductAddingPk);
        /// <summary>
        /// Combines the same four values that Equals checks, so equal keys hash alike;
        /// HashCode.Combine is seeded per process, so the result must not be persisted.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(MovementNumber, OperationNumber, LineType, LineNumber);
        public Expression<Func<Model.mvtpoa, bool>> ToPredicate()
            => x => x.NUMMVT_MV.Equals(MovementNumber)
                && x.NUMOPE_MO.Equals(OperationNumber)
                && x.TYPLIG_OA.Equals(LineType)
                && x.NUMLIG_OA.Equals(LineNumber);
        #endregion
    }
}
