/*
 * Makes an integer index part of key equality, so two keys match only when the base comparison
 * agrees and their indexes are equal.
 */
using System;

namespace CalreRex.Info.Business.Base
{
	public abstract class AbstractCustomDataKey : AbstractGenericTableKey, IEquatable<AbstractCustomDataKey>
	{
		protected readonly int index;
		protected AbstractCustomDataKey(int index)
		{
			this.index = index;
		}

		public override bool Equals(object? obj)
		{
			return Equals(obj as AbstractCustomDataKey);
		}

		public bool Equals(AbstractCustomDataKey? other)
		{
			// Objects of other types arrive here as null through the cast above, so they compare
			// unequal.
			return other != null && base.Equals(other) && index == other.index;
		}
	}
}
