/*
 * Hosting flags; Host is zero, so HasFlag(Host) is true for any value.
 */
namespace Id.Service.Configuration.Section;

[Flags]
public enum HostKind
{
	Host = 0,
	WebHost = 1
}
