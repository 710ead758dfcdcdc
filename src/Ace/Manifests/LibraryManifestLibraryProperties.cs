/*
 * Holds the name and version of a library as stored in a manifest; both are set once, through the
 * constructor.
 */
namespace Ace.Manifests
{
    public class LibraryManifestLibraryProperties
    {
        public LibraryManifestLibraryProperties(string name, string version)
        {
            Name = name;
            Version = version;
        }

        public string Name { get; }

        public string Version { get; }
    }
}
