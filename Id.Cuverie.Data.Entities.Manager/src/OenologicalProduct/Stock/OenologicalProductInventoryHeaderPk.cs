/*
 * Single-part key for invstkpe rows: the inventory number, matched against NUMINV_PE. The detail
 * key filters its own rows on the same column name, plus a line number.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.OenologicalProduct.Stock
{
    public class OenologicalProductInventoryHeaderPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.invstkpe>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.invstkpe>>, IEquatable<OenologicalProductInventoryHeaderPk>
    {
        #region IPrimaryKey
        public required string InventoryNumber { get; set; }
        public override bool Equals(object? obj) => Equals(obj as OenologicalProductInventoryHeaderPk);
        public bool Equals(OenologicalProductInventoryHeaderPk? other)
            => other != null
                && InventoryNumber == other.InventoryNumber;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.invstkpe>? other) => Equals(other as OenologicalProductInventoryHeaderPk);
        /// <summary>
        /// HashCode.Combine mixes even a single value, so the result differs from
        /// InventoryNumber.GetHashCode() but stays consistent with Equals.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(InventoryNumber);
        public Expression<Func<Model.invstkpe, bool>> ToPredicate()
            => x => x.NUMINV_PE.Equals(InventoryNumber);
        #endregion
    }
}
