/*
 * Base for business keys whose equality depends only on runtime type: any two keys of the same
 * concrete class are equal, and hashing the type keeps GetHashCode consistent with that.
 */
using BriroDor.Base;

namespace Id.Service.Base;

public abstract class BusinessKey<DataTp> : IEquatable<BusinessKey<DataTp>>
	where DataTp : class
{
	public bool Equals(BusinessKey<DataTp> other)
	{
		if (other == null)
		{
			return false;
		}

		if (this == other)
		{
			return true;
		}

		if (GetType() != other.GetType())
		{
			return false;
		}

		return true;
	}

	public override bool Equals(object obj)
	{
		return Equals(obj as BusinessKey<DataTp>);
	}

	public override int GetHashCode()
	{
		return GetType().GetHashCode();
	}

	public abstract IPrimaryKey<DataTp> ToPrimaryKey();
}
