/*
 * Drives the custom binder providers without MVC. Context builds a binding context for a model
 * type and source over a value provider that answers only the key "value". Bind asks a provider
 * for a binder, runs it, checks that a model was set and returns that model. The cases cover
 * decoding of path strings, enums read from their EnumMember text in a path or a query list, and a
 * JSON converter for TimeOnly.
 */
using System.Runtime.Serialization;
using System.Text.Json;
using Id.Service.Serialization;
using Id.Service.WebApiCore.ModelBinding;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ModelBinding.Metadata;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Primitives;
using Xunit;

namespace Id.Tests.Service;

public enum SampleState
{
    /// <summary>
    /// The EnumMember texts differ from the member names and one contains a space, so binding by
    /// member name could not pass these tests.
    /// </summary>
    [EnumMember(Value = "en cours")] Running,
    [EnumMember(Value = "fini")] Done,
}

public class ModelBindingTests
{
    /// <summary>
    /// Shared by Context and TestProviderContext, so the binder providers and the binding context
    /// see the same metadata.
    /// </summary>
    private static readonly EmptyModelMetadataProvider MetadataProvider = new();

    private static DefaultModelBindingContext Context(Type modelType, BindingSource source, params string[] values)
    {
        var httpContext = new DefaultHttpContext { RequestServices = new ServiceCollection().BuildServiceProvider() };
        var context = (DefaultModelBindingContext)DefaultModelBindingContext.CreateBindingContext(
            new ActionContext(httpContext, new RouteData(), new ActionDescriptor()),
            new SimpleValueProvider(new StringValues(values)),
            MetadataProvider.GetMetadataForType(modelType),
            new BindingInfo { BindingSource = source },
            "value");
        return context;
    }

    private class SimpleValueProvider(StringValues values) : IValueProvider
    {
        /// <summary>
        /// Only "value", the model name given to CreateBindingContext, is known; any other key gets
        /// ValueProviderResult.None.
        /// </summary>
        public bool ContainsPrefix(string prefix) => prefix == "value";

        public ValueProviderResult GetValue(string key) => key == "value" ? new ValueProviderResult(values) : ValueProviderResult.None;
    }

    private static async Task<object?> Bind(IModelBinderProvider provider, DefaultModelBindingContext context)
    {
        // The provider chooses from the metadata and the binding source, so the context's own
        // source is passed through; a null binder means the provider declined this type.
        var providerContext = new TestProviderContext(context.ModelMetadata, context.BindingSource!);
        var binder = provider.GetBinder(providerContext);
        Assert.NotNull(binder);
        await binder!.BindModelAsync(context);
        // A binder that runs but can't parse the text leaves IsModelSet false, which fails the
        // test here.
        Assert.True(context.Result.IsModelSet);
        return context.Result.Model;
    }

    private class TestProviderContext(ModelMetadata metadata, BindingSource source) : ModelBinderProviderContext
    {
        public override BindingInfo BindingInfo { get; } = new() { BindingSource = source };
        public override ModelMetadata Metadata { get; } = metadata;
        public override IModelMetadataProvider MetadataProvider => ModelBindingTests.MetadataProvider;
        /// <summary>
        /// Any provider under test that asked for a nested binder would fail on this throw.
        /// </summary>
        public override IModelBinder CreateBinder(ModelMetadata metadata) => throw new NotSupportedException();
    }

    [Fact]
    public async Task PathStringsAreUnescaped()
    {
        // %2F must decode to a slash, while the literal space is already plain and must come
        // through unchanged.
        var context = Context(typeof(string), BindingSource.Path, "A%2FB 1");

        Assert.Equal("A/B 1", await Bind(new DecodePathStringBinderProvider(), context));
    }

    [Fact]
    public async Task PathEnumsBindFromTheirJsonText()
    {
        // "en%20cours" decodes to "en cours", the EnumMember text of Running.
        var context = Context(typeof(SampleState), BindingSource.Path, "en%20cours");

        Assert.Equal(SampleState.Running, await Bind(new JsonStringEnumBinderProvider(), context));
    }

    [Fact]
    public async Task QueryEnumListsBindEveryValue()
    {
        // Two raw values under one key; both must be bound in the order given, and the second only
        // after %20 is unescaped.
        var context = Context(typeof(IList<SampleState>), BindingSource.Query, "fini", "en%20cours");

        var model = await Bind(new JsonCollectionStringEnumBinderProvider(), context);

        Assert.Equal(new List<SampleState> { SampleState.Done, SampleState.Running }, model);
    }

    [Fact]
    public void TimeOnlyJsonTextReadsAsTimeOfDay()
    {
        var options = new JsonSerializerOptions { Converters = { new CustomTimeOnlyConverter() } };

        // The converter reads the quoted string "13:45:30" as 13 hours, 45 minutes and 30 seconds.
        Assert.Equal(new TimeOnly(13, 45, 30), JsonSerializer.Deserialize<TimeOnly>("\"13:45:30\"", options));
    }
}
