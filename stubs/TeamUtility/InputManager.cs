// Stands in for the TeamUtility.IO input manager: the game imports the namespace (the shop screens) but uses nothing from it.
// A namespace reaches another assembly only through a type in it, hence one empty internal type.
namespace TeamUtility.IO
{
    internal static class InputManager { }
}
