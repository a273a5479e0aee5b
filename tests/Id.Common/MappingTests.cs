/*
 * Checks that merging a header into an existing stored object, with no mapper registered for the
 * pair, returns that same target, overwrites the properties both types share and leaves the extra
 * property unchanged.
 */
using Id.Common.Mapping;
using Xunit;

namespace Id.Tests.Common;

public class MappingTests
{
    public class Header
    {
        public string? Name { get; set; }
        public int Count { get; set; }
    }

    public class Stored
    {
        public string? Name { get; set; }
        public int Count { get; set; }
        public string? Note { get; set; }
    }

    [Fact]
    public void MergeWithoutRegisteredMapperCopiesSameNamedProperties()
    {
        var target = new Stored { Name = "old", Count = 1, Note = "kept" };

        var merged = MapperFacade.Merge(new Header { Name = "new", Count = 3 }, target);

        Assert.Same(target, merged);
        Assert.Equal(("new", 3, "kept"), (merged.Name, merged.Count, merged.Note));
    }
}
