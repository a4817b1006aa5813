// Stand-in for Unity's Canvas and CanvasGroup (a group with blocksRaycasts false hides its objects from raycasts).
namespace UnityEngine
{
    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
    }
}
