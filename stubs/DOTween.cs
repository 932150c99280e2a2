// Stand-in for DOTween's namespace: GameLogicScript names it in a using and calls nothing in it.
namespace DG.Tweening
{
    internal class Placeholder { }
}
