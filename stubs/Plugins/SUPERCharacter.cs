// Stand-in for the character plug-in's namespace, which the main menu imports but does not use.
// A namespace only exists in a library through a type, so it holds one empty type.
namespace SUPERCharacter
{
	internal static class Placeholder { }
}
