using Microsoft.Extensions.DependencyInjection;
using Id.Service.WebApiCore.Tools;

namespace Id.Service.Base;

public class ServiceAccessor : IServiceAccessor
{
	private IServiceProvider fallbackServiceProvider;
	public ServiceAccessor(IServiceProvider fallbackServiceProvider)
	{
		this.fallbackServiceProvider = fallbackServiceProvider;
	}

	/// <summary>
	/// Request scope first, so scoped services resolve per request; the fallback provider serves
	/// calls outside any request.
	/// </summary>
	public TService GetService<TService>()
	{
		// It is necessary to use a service provider from current http request scope
		// otherwise it is no longer injectable into the implementation.
		return GetServiceProvider().GetService<TService>();
	}
	public TService GetRequiredService<TService>()
	{
		// It is necessary to use a service provider from current http request scope
		// otherwise it is no longer injectable into the implementation.
		return GetServiceProvider().GetRequiredService<TService>();
	}

	private IServiceProvider GetServiceProvider()
	{
		if (HttpHelper.HttpContext != null)
		{
			return HttpHelper.HttpContext.RequestServices;
		}

		return fallbackServiceProvider;
	}
}
