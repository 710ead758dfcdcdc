/*
 * Checks two parts of the native setup. First, the formatter provider from AddHttpNative hands out
 * the very JsonFormatter instance the container resolves, the plain-text formatter for text/plain,
 * and null for a null content type. Second, ManifestBuilder fills a dictionary with schema,
 * library and exports entries.
 */
using Ace.Http.Formatters;
using Ace.Http.Native;
using Ace.Http.Native.Formatters;
using Ace.Manifests;
using Literals;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Ace.Tests
{
    public class FormatterAndManifestTests
    {
        [Fact]
        public void ProviderGivesJsonFormatterSingletonAndBaseFormatter()
        {
            var services = new ServiceCollection().AddHttpNative().BuildServiceProvider();
            var provider = services.GetRequiredService<IHttpMessageFormatterProvider>();

            Assert.Same(services.GetRequiredService<JsonFormatter>(), provider.GetFormatter(StringTable.GetContentType()));
            Assert.IsType<PlainTextFormatter>(provider.GetFormatter("text/plain"));
            Assert.Null(provider.GetFormatter(null));
        }

        [Fact]
        public void ManifestBuilderBuildsThreeEntries()
        {
            var exports = new object();
            var builder = new ManifestBuilder("lib", "1.2.3", exports);

            var manifest = builder.Build();

            Assert.Equal(3, manifest.Count);
            Assert.Equal(StringTable.GetSchemaValue(), manifest[StringTable.GetSchemaKey()]);
            var library = Assert.IsType<LibraryManifestLibraryProperties>(manifest[StringTable.GetLibraryKey()]);
            Assert.Equal("lib", library.Name);
            Assert.Equal("1.2.3", library.Version);
            Assert.Same(exports, manifest[StringTable.GetExportsKey()]);
            // Build caches its dictionary, so a second call returns the same object rather than a
            // rebuilt copy.
            Assert.Same(manifest, builder.Build());
        }
    }
}
