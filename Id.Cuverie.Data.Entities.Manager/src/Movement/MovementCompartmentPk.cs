/*
 * Composite key for mvtcom rows, made of a movement number, an operation number and a group
 * number. Equality, hashing and the query predicate all use the same three strings, so two keys
 * that are equal in memory select the same row.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public class MovementCompartmentPk : BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtcom>, IEquatable<BriroDor.Base.IPrimaryKey<Id.Cuverie.Data.Entities.Model.mvtcom>>, IEquatable<MovementCompartmentPk>
    {
        #region IPrimaryKey
        public required string MovementNumber { get; set; }
        public required string OperationNumber { get; set; }
        public required string GroupNumber { get; set; }
        /// <summary>
        /// Goes through the typed overload: null or any object that is not a MovementCompartmentPk
        /// becomes null after the cast and compares unequal.
        /// </summary>
        public override bool Equals(object? obj) => Equals(obj as MovementCompartmentPk);
        public bool Equals(MovementCompartmentPk? other)
            => other != null
                && MovementNumber == other.MovementNumber
                && OperationNumber == other.OperationNumber
                && GroupNumber == other.GroupNumber;
        public bool Equals(BriroDor.Base.IPrimaryKey<Model.mvtcom>? other) => Equals(other as MovementCompartmentPk);
        /// <summary>
        /// The properties are settable, so changing one after the key is stored in a hash set or
        /// dictionary leaves it in the wrong bucket and unfindable.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(MovementNumber, OperationNumber, GroupNumber);
        public Expression<Func<Model.mvtcom, bool>> ToPredicate()
            => x => x.NUMMVT_MV.Equals(MovementNumber)
                && x.NUMOPE_MO.Equals(OperationNumber)
                && x.NUMGRP_MP.Equals(GroupNumber);
        #endregion
    }
}
