/*
 * Identifies a prolot row by product code, batch number and vendor. The three strings drive
 * Equals, GetHashCode and the predicate alike, matched against CODPRO_PR, NUMLOT_PO and CODTIE_TI.
 * A batch number alone does not pick a row: the same batch under another product or vendor is a
 * different key.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.OenologicalProduct
{
    public class OenologicalProductPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.prolot>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.prolot>>, IEquatable<OenologicalProductPk>
    {
        #region IPrimaryKey
        public required string Product { get; set; }
        public required string BatchNumber { get; set; }
        public required string Vendor { get; set; }
        /// <summary>
        /// Delegates to the typed overload, so null or an object of another type returns false.
        /// </summary>
        public override bool Equals(object? obj) => Equals(obj as OenologicalProductPk);
        public bool Equals(OenologicalProductPk? other)
            => other != null
                && Product == other.Product
                && BatchNumber == other.BatchNumber
                && Vendor == other.Vendor;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.prolot>? other) => Equals(other as OenologicalProductPk);
        public override int GetHashCode() => HashCode.Combine(Product, BatchNumber, Vendor);
        public Expression<Func<Model.prolot, bool>> ToPredicate()
            => x => x.CODPRO_PR.Equals(Product)
                && x.NUMLOT_PO.Equals(BatchNumber)
                && x.CODTIE_TI.Equals(Vendor);
        #endregion
    }
}
