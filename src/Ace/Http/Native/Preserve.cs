/*
 * Declares two empty Preserve classes in two namespaces, one marked ScriptImport.
 */
using System.Runtime.CompilerServices;

namespace Ace.Http.Native
{
    public class Preserve
    {
    }
}

namespace Ace.Http.Native.Ace.Http.Native
{
    [ScriptImport]
    public class Preserve
    {
    }
}
