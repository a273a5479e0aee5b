/*
 * Key for invstkpo rows by inventory number and an integer line number. Equality and hashing
 * compare the int directly, while the predicate formats it as text to match the line column.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.OenologicalProduct.Stock
{
    public class OenologicalProductInventoryDetailPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.invstkpo>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.invstkpo>>, IEquatable<OenologicalProductInventoryDetailPk>
    {
        #region IPrimaryKey
        public required string InventoryNumber { get; set; }
        public required int LineNumber { get; set; }
        public override bool Equals(object? obj) => Equals(obj as OenologicalProductInventoryDetailPk);
        public bool Equals(OenologicalProductInventoryDetailPk? other)
            => other != null
                && InventoryNumber == other.InventoryNumber
                && LineNumber == other.LineNumber;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.invstkpo>? other) => Equals(other as OenologicalProductInventoryDetailPk);
        public override int GetHashCode() => HashCode.Combine(InventoryNumber, LineNumber);
        public Expression<Func<Model.invstkpo, bool>> ToPredicate()
            => x => x.NUMINV_PE.Equals(InventoryNumber)
                && x.NUMLIG_IV.Equals(LineNumber.ToString("0000"));
        #endregion
    }
}
