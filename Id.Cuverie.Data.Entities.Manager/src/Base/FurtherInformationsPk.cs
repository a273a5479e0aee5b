/*
 * Three-string key for fichcpl rows, made of DataType, DataIdent and DataKind. Equality compares
 * all three ordinally, and the hash combines the same three so equal keys hash alike. ToPredicate
 * maps the three values onto CODFIC_FH, CODDON_FH and CODRUB_FH.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class FurtherInformationsPk : IPrimaryKey<fichcpl>, IEquatable<FurtherInformationsPk>
    {
        #region Properties

        /// <summary>
        /// Data Type
        /// </summary>
        public required string DataType { get; set; }

        /// <summary>
        /// Data ident
        /// </summary>
        public required string DataIdent { get; set; }

        /// <summary>
        /// Data Kind
        /// </summary>
        public required string DataKind { get; set; }

        #endregion

        #region Methods

        public override bool Equals(object? obj)
        {
            return Equals(obj as FurtherInformationsPk);
        }

        public bool Equals(FurtherInformationsPk? other)
        {
            // A null other gives false. All three fields must match exactly, including case.
            return other != null &&
                   DataType == other.DataType &&
                   DataIdent == other.DataIdent &&
                   DataKind == other.DataKind;
        }

        public bool Equals(IPrimaryKey<fichcpl>? other)
        {
            // Value comparison through the key interface. An implementation of another type casts
            // to null and compares unequal.
            return Equals(other as FurtherInformationsPk);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(DataType, DataIdent, DataKind);
        }

        public Expression<Func<fichcpl, bool>> ToPredicate()
        {
            // The lambda captures this, so property values are read when the query runs, not when
            // the predicate is built.
            return x => x.CODFIC_FH.Equals(DataType) &&
                        x.CODDON_FH.Equals(DataIdent) &&
                        x.CODRUB_FH.Equals(DataKind);
        }

        #endregion
    }
}
