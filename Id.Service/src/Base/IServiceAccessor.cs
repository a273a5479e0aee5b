/*
 * Resolves services for the static ServiceProvider, which calls only GetRequiredService.
 */
namespace Id.Service.Base;

public interface IServiceAccessor
{
    TService GetService<TService>();

    TService GetRequiredService<TService>();
}
