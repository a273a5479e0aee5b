/*
 * Key for mvttir rows made of movement, operation and line number. Unlike the other line keys in
 * this folder, LineNumber maps to NUMLIG_MT, so it names a line only within this table.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public class MovementTiragePk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvttir>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvttir>>, IEquatable<MovementTiragePk>
    {
        #region IPrimaryKey
        public required string MovementNumber { get; set; }
        public required string OperationNumber { get; set; }
        public required string LineNumber { get; set; }
        /// <summary>
        /// A null or differently typed argument becomes null after the cast and compares unequal.
        /// </summary>
        public override bool Equals(object? obj) => Equals(obj as MovementTiragePk);
        public bool Equals(MovementTiragePk? other)
            => other != null
                && MovementNumber == other.MovementNumber
                && OperationNumber == other.OperationNumber
                && LineNumber == other.LineNumber;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.mvttir>? other) => Equals(other as MovementTiragePk);
        /// <summary>
        /// Combines the same three strings that Equals tests, so equal keys hash alike.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(MovementNumber, OperationNumber, LineNumber);
        public Expression<Func<Model.mvttir, bool>> ToPredicate()
            => x => x.NUMMVT_MV.Equals(MovementNumber)
                && x.NUMOPE_MO.Equals(OperationNumber)
                && x.NUMLIG_MT.Equals(LineNumber);
        #endregion
    }
}
