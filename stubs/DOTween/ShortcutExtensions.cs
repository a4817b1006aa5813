// Stand-in for DOTween's shortcut tweens on components, and DOKill.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>Kills the tweens whose target is this component; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target); }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => new[] { target.position.x }, v =>
            {
                var p = target.position;
                p.x = v[0];
                target.position = p;
            }, new[] { endValue }, duration, snapping);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => Floats(target.localScale), v => target.localScale = new Vector3(v[0], v[1], v[2]),
                Floats(endValue), duration, false);
        }

        /// <summary>Shakes the scale by punch, vibrato times, and ends back at the start scale.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            var t = new Tweener(target, () => Floats(target.localScale), v => target.localScale = new Vector3(v[0], v[1], v[2]),
                null, duration, false);
            // elasticity is ignored here, while in DOTween it sets how far the punch swings back
            // past the starting scale.
            int shakes = Math.Max(1, vibrato);
            t.offset = p =>
            {
                float k = (float)Math.Sin(Math.PI * shakes * p) * (1 - p);
                return new[] { punch.x * k, punch.y * k, punch.z * k };
            };
            t.ease = Ease.Linear;
            return t;
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => new[] { target.anchoredPosition.x, target.anchoredPosition.y },
                v => target.anchoredPosition = new Vector2(v[0], v[1]), new[] { endValue.x, endValue.y }, duration, snapping);
        }

        /// <summary>Moves to endValue while jumping numJumps times jumpPower high; ends at endValue.</summary>
        public static Tweener DOJumpAnchorPos(this RectTransform target, Vector2 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            // This returns a single Tweener in this stub, while DOTween's DOJumpAnchorPos returns
            // a Sequence.
            var t = DOAnchorPos(target, endValue, duration, snapping);
            t.offset = p => new[] { 0, jumpPower * (float)Math.Abs(Math.Sin(Math.PI * numJumps * p)) };
            return t;
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new Tweener(target, () => new[] { target.alpha }, v => target.alpha = v[0], new[] { endValue }, duration, false);
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return new Tweener(target, () => new[] { target.color.r, target.color.g, target.color.b, target.color.a },
                v => target.color = new Color(v[0], v[1], v[2], v[3]), new[] { endValue.r, endValue.g, endValue.b, endValue.a },
                duration, false);
        }

        static float[] Floats(Vector3 v) { return new[] { v.x, v.y, v.z }; }
    }
}
