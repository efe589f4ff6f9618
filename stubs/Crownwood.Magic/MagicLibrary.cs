// Stand-in for the Crownwood.Magic library (not served by any package registry): only the members this program calls.
namespace MagicLibrary
{
	// The program imports this namespace without using a type from it; a namespace only exists
	// in an assembly when it holds a type.
	internal static class NamespaceAnchor
	{
	}
}
