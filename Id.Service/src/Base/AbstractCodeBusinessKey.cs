/*
 * Gives business keys that carry a string Code value equality. Two keys match only when their
 * runtime types are identical and their Code strings are ordinally equal. Hashing uses Code alone.
 */
namespace Id.Service.Base;

public abstract class AbstractCodeBusinessKey<DataTp> : BusinessKey<DataTp>, IEquatable<AbstractCodeBusinessKey<DataTp>>
	where DataTp : class
{
	public string Code { get; set; }

	public override bool Equals(object? obj)
	{
		return Equals(obj as AbstractCodeBusinessKey<DataTp>);
	}

	public virtual bool Equals(AbstractCodeBusinessKey<DataTp> obj)
	{
		if (obj == null)
			return false;
		if (ReferenceEquals(this, obj))
			return true;
		// The exact type check keeps keys of two different subclasses unequal even when they share
		// a Code and so a hash.
		if (GetType() != obj.GetType())
			return false;

		return string.Equals(Code, obj.Code);
	}

	public override int GetHashCode()
	{
		// Code is expected non-null here; a null Code throws.
		return 17 * 23 + Code.GetHashCode();
	}
}
