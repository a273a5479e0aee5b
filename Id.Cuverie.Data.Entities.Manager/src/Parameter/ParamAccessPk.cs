/*
 * Key for acces rows made of an access type, a user and an option number, compared ordinally. The
 * predicate maps User to CODACC_AC and Option to NUMOPT_PM, and equality, hashing and the query
 * all use the same three values.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Parameter
{
    public class ParamAccessPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.acces>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.acces>>, IEquatable<ParamAccessPk>
    {
        #region IPrimaryKey
        public required string Type { get; set; }
        public required string User { get; set; }
        public required string Option { get; set; }
        public override bool Equals(object? obj) => Equals(obj as ParamAccessPk);
        public bool Equals(ParamAccessPk? other)
            => other != null
                && Type == other.Type
                && User == other.User
                && Option == other.Option;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.acces>? other) => Equals(other as ParamAccessPk);
        public override int GetHashCode() => HashCode.Combine(Type, User, Option);
        /// <summary>
        /// All three clauses must hold, so the same user and option under another type is a
        /// different row.
        /// </summary>
        public Expression<Func<Model.acces, bool>> ToPredicate()
            => x => x.TYPACC_AC.Equals(Type)
                && x.CODACC_AC.Equals(User)
                && x.NUMOPT_PM.Equals(Option);
        #endregion
    }
}
