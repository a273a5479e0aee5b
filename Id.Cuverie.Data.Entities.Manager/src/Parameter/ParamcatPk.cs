/*
 * Key for paramcat rows made of a parameter type and an index string. Only Param is required;
 * Index starts as "01", so a key built with just Param selects the row numbered "01" under that
 * type.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Parameter
{
    public class ParamcatPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.paramcat>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.paramcat>>, IEquatable<ParamcatPk>
    {
        #region IPrimaryKey
        public required string Param { get; set; }
        /// <summary>
        /// Index is text, not a number: "1" and "01" are unequal keys and match different NUMERO_PC
        /// values.
        /// </summary>
        public string Index { get; set; } = "01";
        public override bool Equals(object? obj) => Equals(obj as ParamcatPk);
        public bool Equals(ParamcatPk? other)
            => other != null
                && Param == other.Param
                && Index == other.Index;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.paramcat>? other) => Equals(other as ParamcatPk);
        public override int GetHashCode() => HashCode.Combine(Param, Index);
        public Expression<Func<Model.paramcat, bool>> ToPredicate()
            => x => x.TYPCAT_PC.Equals(Param)
                && x.NUMERO_PC.Equals(Index);
        #endregion
    }
}
