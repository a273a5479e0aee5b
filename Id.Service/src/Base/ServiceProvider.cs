namespace Id.Service.Base;

/// <summary>
/// Resolves services for code that the container does not build, through the accessor the host
/// sets at start-up.
/// </summary>
public static class ServiceProvider
{
    public static IServiceAccessor ServiceAccessor { get; set; } = null!;

    public static TService GetRequiredService<TService>()
    {
        return ServiceAccessor.GetRequiredService<TService>();
    }
}
