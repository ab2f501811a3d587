// Stand-in for the DOTween package: the game imports DG.Tweening, and nothing from it is used.
namespace DG.Tweening
{
}
