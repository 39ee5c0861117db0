// Stand-in for Apple's GameKit bindings: the namespace only (iOS; named in a using).
namespace GameKit
{
	internal static class Placeholder { }
}
