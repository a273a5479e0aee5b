/*
 * Identifies a vselect row by user, treatment code, parameter type and parameter code. The four
 * strings are compared ordinally in Equals, combined in the hash and each matched against its own
 * column in the predicate, so changing any one of them names a different row.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Parameter
{
    public class SelectionPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.vselect>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.vselect>>, IEquatable<SelectionPk>
    {
        #region IPrimaryKey
        public required string User { get; set; }
        public required string TreatmentCode { get; set; }
        public required string ParameterType { get; set; }
        public required string ParameterCode { get; set; }
        public override bool Equals(object? obj) => Equals(obj as SelectionPk);
        public bool Equals(SelectionPk? other)
            => other != null
                && User == other.User
                && TreatmentCode == other.TreatmentCode
                && ParameterType == other.ParameterType
                && ParameterCode == other.ParameterCode;
        /// <summary>
        /// Only another SelectionPk can be equal; other IPrimaryKey&lt;vselect&gt; implementations
        /// become null after the cast.
        /// </summary>
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.vselect>? other) => Equals(other as SelectionPk);
        public override int GetHashCode() => HashCode.Combine(User, TreatmentCode, ParameterType, ParameterCode);
        /// <summary>
        /// The tree refers to this instance's properties, so values set after this call but before
        /// the query runs are the ones used.
        /// </summary>
        public Expression<Func<Model.vselect, bool>> ToPredicate()
            => x => x.CODUTI_UT.Equals(User)
                && x.CODTRA_VS.Equals(TreatmentCode)
                && x.TYPPAR_VS.Equals(ParameterType)
                && x.CODPAR_VS.Equals(ParameterCode);
        #endregion
    }
}
