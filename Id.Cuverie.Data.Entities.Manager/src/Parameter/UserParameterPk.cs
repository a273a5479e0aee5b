/*
 * Key for parutilis rows made of user, section, keyword and an integer index. Index is not
 * required and defaults to 0, so a key that omits it refers to index 0; equality, the hash and the
 * predicate all include it.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Parameter
{
    public class UserParameterPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.parutilis>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.parutilis>>, IEquatable<UserParameterPk>
    {
        #region IPrimaryKey
        public required string User { get; set; }
        public required string Section { get; set; }
        public required string Keyword { get; set; }
        /// <summary>
        /// Compared as an int with == and matched against INDICE_PU in the predicate.
        /// </summary>
        public int Index { get; set; }
        public override bool Equals(object? obj) => Equals(obj as UserParameterPk);
        /// <summary>
        /// All four parts must match, and the strings use ordinal comparison, so user codes that
        /// differ only in case are distinct keys.
        /// </summary>
        public bool Equals(UserParameterPk? other) => other != null
               && User == other.User
               && Section == other.Section
               && Keyword == other.Keyword
               && Index == other.Index;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.parutilis>? other) => Equals(other as UserParameterPk);
        public override int GetHashCode() => HashCode.Combine(User, Section, Keyword, Index);
        public Expression<Func<Model.parutilis, bool>> ToPredicate()
            => x => x.CODUTI_UT.Equals(User)
                && x.CODSEC_PU.Equals(Section)
                && x.CODMTC_PU.Equals(Keyword)
                && x.INDICE_PU.Equals(Index);
        #endregion
    }
}
