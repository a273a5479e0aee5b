/*
 * Checks which types ControllerConventionFeatureProvider accepts as controllers, with Probe
 * exposing its protected IsController. Only SampleServices is expected to pass. It fails without
 * the extra interface, when the same bases are on a type named SampleController, or without
 * ControllerBase.
 */
using System.Reflection;
using Id.Service.Base;
using Id.Service.WebApiCore.Config;
using Microsoft.AspNetCore.Mvc;
using Xunit;

namespace Id.Tests.Service;

public interface ISampleServices
{
}

public class SampleServices : ControllerBase, ISampleServices, IService
{
}

public class OnlyIdServiceServices : ControllerBase, IService
{
}

public class SampleController : ControllerBase, ISampleServices, IService
{
}

public class PlainSampleServices : ISampleServices, IService
{
}

public class ControllerConventionFeatureProviderTests
{
    private class Probe : ControllerConventionFeatureProvider
    {
        public bool Check(Type type) => IsController(type.GetTypeInfo());
    }

    [Theory]
    [InlineData(typeof(SampleServices), true)]
    [InlineData(typeof(OnlyIdServiceServices), false)]
    [InlineData(typeof(SampleController), false)]
    [InlineData(typeof(PlainSampleServices), false)]
    public void OnlyServicesWithAnOutsideInterfaceBecomeControllers(Type type, bool expected)
    {
        Assert.Equal(expected, new Probe().Check(type));
    }
}
