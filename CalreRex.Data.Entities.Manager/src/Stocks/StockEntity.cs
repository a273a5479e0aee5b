/*
 * Defines a two-part key of document type and company for pcptstk rows. The key compares by value
 * and converts itself into a query filter. Also defines a record that pairs a pmodstk with a
 * ptypmos.
 */
using System;
using BriroDor.Base;
using CalreRex.Data.Entities.Model;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Stocks
{
    public class StockCounterPk : IPrimaryKey<pcptstk>, IEquatable<StockCounterPk>
    {
        public required string DocType { get; set; }
        public required string Company { get; set; }

        /// <summary>
        /// Any object that is not a StockCounterPk, including null, becomes null through the "as"
        /// cast and so compares unequal.
        /// </summary>
        public override bool Equals(object? obj) => Equals(obj as StockCounterPk);

        public bool Equals(StockCounterPk? other)
            => other is not null
            && DocType == other.DocType
            && Company == other.Company;

        public bool Equals(IPrimaryKey<pcptstk>? other) => Equals(other as StockCounterPk);

        public override int GetHashCode() => HashCode.Combine(DocType, Company);

        public Expression<Func<pcptstk, bool>> ToPredicate()
            => x => x.CODTYP_CS.Equals(DocType) && x.CODSOC_SO.Equals(Company);
    }

    public record ModelData(pmodstk Model, ptypmos ModelType);
}
