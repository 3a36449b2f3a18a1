// Stands in for the AdUnion SDK's namespaces AdUnion, AdUnion.Analysis and AdUnionInterface: the game imports them (Arts/Scripts/MissionCtrl.cs)
// but uses nothing from them. A namespace reaches another assembly only through a type in it, hence one empty internal type each.
namespace AdUnion
{
    internal static class Namespace { }
}

namespace AdUnion.Analysis
{
    internal static class Namespace { }
}

namespace AdUnionInterface
{
    internal static class Namespace { }
}
