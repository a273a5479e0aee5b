using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;
using System;

namespace CalreRex.Info.Business.Contracts
{
	/// <inheritdoc cref="prubriq" />
	public class RubricKey : AbstractCodeBusinessKey<prubriq>
		, IEquatable<RubricKey>
	{
		/// <inheritdoc cref="prubriq.ryear" />
		public required string Year { get; set; }

		/// <inheritdoc cref="object.Equals(object)" />
		public override bool Equals(object? obj)
			=> this.Equals(obj as RubricKey);

		/// <inheritdoc cref="IEquatable{T}.Equals(T?)" />
		public bool Equals(RubricKey? other)
			=> other is not null
				&& base.Equals(other)
				&& this.Year == other.Year;

		/// <inheritdoc cref="object.GetHashCode()" />
		public override int GetHashCode()
			=> HashCode.Combine(base.GetHashCode()
				, this.Year
				);

		/// <inheritdoc cref="IBusinessKey{TEntity}.ToPrimaryKey()" />
		public override IPrimaryKey<prubriq> ToPrimaryKey()
			=> new RubricPk()
			{
				Year = this.Year,
				Code = this.Code,
			};
	}
}
