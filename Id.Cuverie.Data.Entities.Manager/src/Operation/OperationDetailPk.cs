/*
 * Identifies an operdet row by operation code, detail type and parameter code. All three are
 * compared ordinally in Equals, combined in the hash and matched against CODOPE_OP, TYPDET_OD and
 * CODDET_OD; OperationPk uses the same CODOPE_OP column for operent.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Operation
{
    public class OperationDetailPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.operdet>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.operdet>>, IEquatable<OperationDetailPk>
    {
        #region IPrimaryKey
        public required string Operation { get; set; }
        public required string Type { get; set; }
        /// <summary>
        /// Parameter is matched against CODDET_OD, so keys that share an operation and a type
        /// differ only by this code.
        /// </summary>
        public required string Parameter { get; set; }
        public override bool Equals(object? obj) => Equals(obj as OperationDetailPk);
        public bool Equals(OperationDetailPk? other)
            => other != null
                && Operation == other.Operation
                && Type == other.Type
                && Parameter == other.Parameter;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.operdet>? other) => Equals(other as OperationDetailPk);
        public override int GetHashCode() => HashCode.Combine(Operation, Type, Parameter);
        public Expression<Func<Model.operdet, bool>> ToPredicate()
            => x => x.CODOPE_OP.Equals(Operation)
                && x.TYPDET_OD.Equals(Type)
                && x.CODDET_OD.Equals(Parameter);
        #endregion
    }
}
