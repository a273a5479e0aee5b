/*
 * Key for mvtpes rows, identified by movement number, color and fraction type, with no operation
 * number. Equality and hashing use all three strings, and the predicate matches them against
 * NUMMVT_MV, COULEU_CE and CODTFR_FT.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public class MovementWeighingPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtpes>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtpes>>, IEquatable<MovementWeighingPk>
    {
        #region IPrimaryKey
        public required string MovementNumber { get; set; }
        /// <summary>
        /// Compared ordinally with ==, so a difference in case or a trailing space makes two keys
        /// unequal in memory.
        /// </summary>
        public required string Color { get; set; }
        public required string FractionType { get; set; }
        public override bool Equals(object? obj) => Equals(obj as MovementWeighingPk);
        public bool Equals(MovementWeighingPk? other)
            => other != null
                && MovementNumber == other.MovementNumber
                && Color == other.Color
                && FractionType == other.FractionType;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.mvtpes>? other) => Equals(other as MovementWeighingPk);
        public override int GetHashCode() => HashCode.Combine(MovementNumber, Color, FractionType);
        public Expression<Func<Model.mvtpes, bool>> ToPredicate()
            => x => x.NUMMVT_MV.Equals(MovementNumber)
                && x.COULEU_CE.Equals(Color)
                && x.CODTFR_FT.Equals(FractionType);
        #endregion
    }
}
