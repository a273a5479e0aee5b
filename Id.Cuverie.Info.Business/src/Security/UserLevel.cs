namespace Id.Cuverie.Info.Business.Security;

/// <summary>
/// A lower value means a higher level, with Supervisor at 0.
/// </summary>
public enum UserLevel {
	Supervisor = 0,
	Administrator = 1,
	User = 2,
	/// <summary>Caller signed in through an API key (see UserContext).</summary>
	ApiKeyAuthorized = 99
}
