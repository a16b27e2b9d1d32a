// Stand-in for Prime31's P31RestKit: StartScreen imports P31RestKit.Communications but uses none
// of it, so only the namespace is here.
namespace P31RestKit.Communications {
	// C# imports a namespace only if it holds a type
	internal class Placeholder {
	}
}
