/*
 * Gives business keys that carry a required string Identifier value equality. Keys match only when
 * their runtime types are identical and their Identifiers are ordinally equal.
 */
namespace Id.Service.Base;

public abstract class AbstractIdentifierBusinessKey<DataTp> : BusinessKey<DataTp>, IEquatable<AbstractIdentifierBusinessKey<DataTp>>
	where DataTp : class
{
	public required string Identifier { get; set; }

	public override bool Equals(object? obj)
	{
		return Equals(obj as AbstractIdentifierBusinessKey<DataTp>);
	}

	public virtual bool Equals(AbstractIdentifierBusinessKey<DataTp> obj)
	{
		if (obj == null)
			return false;
		if (ReferenceEquals(this, obj))
			return true;
		if (GetType() != obj.GetType())
			return false;

		return string.Equals(Identifier, obj.Identifier);
	}

	public override int GetHashCode()
	{
		// The hash is Identifier's own hash plus the fixed 391, which wraps around silently in
		// unchecked arithmetic.
		return 17 * 23 + Identifier.GetHashCode();
	}
}
