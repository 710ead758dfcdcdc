/*
 * Builds a manifest dictionary with three entries: a schema value, the library's name and version,
 * and the caller's exports object.
 */
using Ace.Manifests;
using Literals;
using System.Collections.Generic;

namespace Ace
{
    internal class ManifestBuilder
    {
        private readonly Dictionary<string, object> _manifest;

        public ManifestBuilder(string name, string version, object exports)
        {
            _manifest = new Dictionary<string, object>();

            _manifest[StringTable.GetSchemaKey()] = StringTable.GetSchemaValue();
            _manifest[StringTable.GetLibraryKey()] = new LibraryManifestLibraryProperties(name, version);
            _manifest[StringTable.GetExportsKey()] = exports;
        }

        /// <summary>
        /// Returns the same dictionary instance on every call, so changes a caller makes to it show
        /// up in later results.
        /// </summary>
        [System.ScriptName(PreserveCase = true)]
        public Dictionary<string, object> Build()
        {
            return _manifest;
        }
    }
}
