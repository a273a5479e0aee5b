namespace Id.Base.Info.Model.Base
{
	/// <summary>
	/// Kind of value a custom data field holds; stored kinds not listed here read as String.
	/// </summary>
	public enum CustomDataKind
	{
		String
	}
}
