// Stand-in for the Facebook SDK's Facebook.MiniJSON: src/ only imports the namespace, so it holds nothing usable.
namespace Facebook.MiniJSON
{
	internal static class Placeholder
	{
	}
}
