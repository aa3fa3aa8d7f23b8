// Stand-in for the Microsoft.Web.Services2 (WSE 2.0) library.
// The project's files name these namespaces in using lines and call nothing in them;
// a namespace exists in an assembly only through a type, so each holds one internal marker.

namespace Microsoft.Web.Services2.Addressing
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Web.Services2.Dime
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Web.Services2.Messaging
{
    internal static class NamespaceMarker
    {
    }
}
