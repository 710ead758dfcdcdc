// Stand-in: the two attributes of the script compiler that a .NET build lacks. They only mark
// code for that compiler and do nothing in a .NET build.
namespace System
{
    internal sealed class ScriptNameAttribute : Attribute
    {
        public bool PreserveCase { get; set; }
    }
}

namespace System.Runtime.CompilerServices
{
    internal sealed class ScriptImportAttribute : Attribute
    {
    }
}
