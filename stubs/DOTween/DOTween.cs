// Stands in for DOTween (DG.Tweening): the game's files name its namespaces and call none of its members.
namespace DG.Tweening
{
    public static class DOTween { }
}

namespace DG.Tweening.Core
{
    public abstract class ABSSequentiable { }
}
