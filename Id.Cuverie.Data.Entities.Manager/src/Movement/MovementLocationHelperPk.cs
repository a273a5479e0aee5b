/*
 * Key for mvtaff rows made of movement, operation and line number, compared with ordinal string
 * equality. Its predicate reads NUMLIG_ML, the same line column name the mvtlig key uses, but no
 * line type takes part here.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public class MovementLocationHelperPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtaff>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtaff>>, IEquatable<MovementLocationHelperPk>
    {
        #region IPrimaryKey
        public required string MovementNumber { get; set; }
        public required string OperationNumber { get; set; }
        public required string LineNumber { get; set; }
        public override bool Equals(object? obj) => Equals(obj as MovementLocationHelperPk);
        public bool Equals(MovementLocationHelperPk? other)
            => other != null
                && MovementNumber == other.MovementNumber
                && OperationNumber == other.OperationNumber
                && LineNumber == other.LineNumber;
        /// <summary>
        /// Another IPrimaryKey&lt;mvtaff&gt; implementation with the same values still compares
        /// unequal, because the cast to MovementLocationHelperPk yields null.
        /// </summary>
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.mvtaff>? other) => Equals(other as MovementLocationHelperPk);
        public override int GetHashCode() => HashCode.Combine(MovementNumber, OperationNumber, LineNumber);
        /// <summary>
        /// The three clauses are joined with &amp;&amp;, so a row must match all of them.
        /// </summary>
        public Expression<Func<Model.mvtaff, bool>> ToPredicate()
            => x => x.NUMMVT_MV.Equals(MovementNumber)
                && x.NUMOPE_MO.Equals(OperationNumber)
                && x.NUMLIG_ML.Equals(LineNumber);
        #endregion
    }
}
