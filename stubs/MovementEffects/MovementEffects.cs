// Stand-in for the MovementEffects coroutine library: src/ only imports the namespace, so it holds nothing usable.
namespace MovementEffects
{
	internal static class Placeholder
	{
	}
}
