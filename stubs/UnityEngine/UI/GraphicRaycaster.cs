// Stand-in for Unity UI's GraphicRaycaster: which graphics under it hold a screen point, topmost (later in hierarchy) first.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class GraphicRaycaster : MonoBehaviour
    {
        /// <summary>Adds the objects under this one whose active, enabled graphic holds eventData.position, topmost first;
        /// a CanvasGroup with blocksRaycasts false hides its objects.</summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            if (!isActiveAndEnabled) return;
            for (var t = transform.parent; !(t is null); t = t.parent)
            {
                if (Blocks(t.go)) return;
            }
            var hits = new List<GameObject>();
            Collect(gameObject, eventData.position, Camera.main, true, hits);
            hits.Reverse();
            foreach (var go in hits) resultAppendList.Add(new RaycastResult { gameObject = go });
        }

        /// <summary>The hits of every active raycaster in the scene, topmost first.</summary>
        internal static List<GameObject> RaycastAll(Vector2 point)
        {
            var hits = new List<GameObject>();
            var camera = Camera.main;
            foreach (var root in Engine.roots.ToArray())
            {
                if (!root.prefab) Collect(root, point, camera, false, hits);
            }
            hits.Reverse();
            return hits;
        }

        static void Collect(GameObject go, Vector2 point, Camera camera, bool underRaycaster, List<GameObject> hits)
        {
            if (!go.active || Blocks(go)) return;
            foreach (var c in go.components)
            {
                if (c is GraphicRaycaster r && r.enabled) underRaycaster = true;
            }
            if (underRaycaster)
            {
                foreach (var c in go.components)
                {
                    if (c is Graphic g && g.enabled && Holds(g, point, camera))
                    {
                        hits.Add(go);
                        break;
                    }
                }
            }
            foreach (var child in go.transform.children) Collect(child.go, point, camera, underRaycaster, hits);
        }

        static bool Blocks(GameObject go)
        {
            var group = go.GetComponent<CanvasGroup>();
            return group != null && group.enabled && !group.blocksRaycasts;
        }

        /// <summary>The hit rectangle: world position ± sizeDelta × world scale / 2, through the camera.</summary>
        static bool Holds(Graphic g, Vector2 point, Camera camera)
        {
            var rect = (RectTransform)g.transform;
            Vector3 centre = rect.position, scale = rect.lossyScale;
            var half = new Vector3(rect.sizeDelta.x * Math.Abs(scale.x) / 2, rect.sizeDelta.y * Math.Abs(scale.y) / 2, 0);
            Vector2 min = Camera.ToScreen(camera, centre - half), max = Camera.ToScreen(camera, centre + half);
            return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
        }
    }
}
