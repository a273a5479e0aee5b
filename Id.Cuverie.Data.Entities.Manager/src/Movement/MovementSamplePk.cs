/*
 * Picks one mvtana row by movement, operation and sample code. SampleCode is matched against
 * CODANA_AT, so keys that differ only in sample code select different rows under the same movement
 * operation.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public class MovementSamplePk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtana>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtana>>, IEquatable<MovementSamplePk>
    {
        #region IPrimaryKey
        public required string MovementNumber { get; set; }
        public required string OperationNumber { get; set; }
        public required string SampleCode { get; set; }
        /// <summary>
        /// Null or any object that is not a MovementSamplePk yields false through the typed
        /// overload.
        /// </summary>
        public override bool Equals(object? obj) => Equals(obj as MovementSamplePk);
        public bool Equals(MovementSamplePk? other)
            => other != null
                && MovementNumber == other.MovementNumber
                && OperationNumber == other.OperationNumber
                && SampleCode == other.SampleCode;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.mvtana>? other) => Equals(other as MovementSamplePk);
        public override int GetHashCode() => HashCode.Combine(MovementNumber, OperationNumber, SampleCode);
        /// <summary>
        /// The three clauses are joined with &amp;&amp;, so all of them must hold for a row to
        /// match.
        /// </summary>
        public Expression<Func<Model.mvtana, bool>> ToPredicate()
            => x => x.NUMMVT_MV.Equals(MovementNumber)
                && x.NUMOPE_MO.Equals(OperationNumber)
                && x.CODANA_AT.Equals(SampleCode);
        #endregion
    }
}
