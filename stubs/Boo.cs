// Placeholder for the Boo.Lang runtime namespace, which LastSceneLoadMain.cs names and uses
// nothing from; a namespace exists in an assembly only through a type.
namespace Boo.Lang
{
	public static class Placeholder { }
}
