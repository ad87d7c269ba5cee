// Stand-in for MvvmCross 5 (not served here): namespaces that the code imports but takes no type from.
// A namespace exists for an importing assembly only if it holds a type, so each gets an empty internal one.
namespace MvvmCross.Core.Navigation
{
    internal static class NamespaceAnchor
    {
    }
}

namespace MvvmCross.Binding.ExtensionMethods
{
    internal static class NamespaceAnchor
    {
    }
}

namespace MvvmCross.Binding.Bindings.Source.Construction
{
    internal static class NamespaceAnchor
    {
    }
}
