// Stand-in for the Unity engine's player loop: the host and the tests drive the engine through this class.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineDriver
    {
        /// <summary>Fixed time step of one frame, in seconds.</summary>
        public const float FrameTime = 1f / 60f;

        /// <summary>How long (real time) a frame waits at most for the tracked tasks.</summary>
        const double TrackWaitSeconds = 5;

        static EngineScheduler scheduler = new EngineScheduler();
        static readonly List<Task> tracked = new List<Task>();
        static bool hasPointer, downPending, upPending;
        static GameObject pressed, clickTarget;
        static Vector2 dragFrom;
        static List<GameObject> hovered = new List<GameObject>();

        /// <summary>Forgets every object, coroutine, invoke, tween, input state, selection, time (0), opened URLs,
        /// labels and quit flag. PlayerPrefs are kept in memory when prefsFile is null, else loaded from and saved to that file.
        /// Screen is width x height at dpi. Random is seeded with seed.</summary>
        public static void Reset(string prefsFile = null, int width = 1280, int height = 720, float dpi = 96, int seed = 1)
        {
            Engine.Clear();
            DOTween.Clear();
            Input.Clear();
            lock (tracked) tracked.Clear();
            scheduler = new EngineScheduler();
            hasPointer = downPending = upPending = false;
            pressed = clickTarget = null;
            hovered = new List<GameObject>();
            OpenedUrls.Clear();
            QuitRequested = false;
            LastLabel = null;
            PlayerPrefs.Load(prefsFile);
            Screen.width = width;
            Screen.height = height;
            Screen.dpi = dpi;
            Random.rng = new System.Random(seed);
            EventSystem.current = new GameObject("EventSystem").AddComponent<EventSystem>();
        }

        /// <summary>Runs build (which creates the scene's objects); then every object made gets Awake in creation order
        /// (active ones; inactive ones when first activated), then OnEnable. Start runs before each component's first Update.</summary>
        public static void LoadScene(Action build)
        {
            Engine.inFrame = true;
            scheduler.Run(() =>
            {
                Engine.loading = true;
                try
                {
                    build();
                }
                finally
                {
                    Engine.loading = false;
                }
                Engine.loadTime = Engine.time;
                Engine.Wake(Engine.behaviours.FindAll(b => !b.awoken));
                Engine.DestroyPhase();
            });
            Engine.inFrame = false;
            Engine.frame++;
        }

        /// <summary>Marks go and its children as a prefab asset: kept out of the scene (no messages, not found by
        /// FindObjectOfType, not hit by raycasts). Object.Instantiate of it makes a live copy. Returns go.</summary>
        public static GameObject Prefab(GameObject go)
        {
            if (!(go.transform.parentT is null)) go.transform.Reparent(null);
            go.prefab = true;
            return go;
        }

        /// <summary>Runs one frame: waits for tracked background tasks, runs queued task continuations, handles the
        /// pointer (enter/exit, down, drag, up), Start, Update, coroutines, invokes, tweens, OnGUI, end-of-frame coroutines,
        /// destroys; then clears the one-frame input (key downs) and advances time by FrameTime.</summary>
        public static void Frame()
        {
            WaitTracked();
            scheduler.Drain();
            Engine.inFrame = true;
            scheduler.Run(() =>
            {
                PointerPhase();
                ClickPhase();
                Engine.StartPhase();
                Engine.MessagePhase("Update");
                Engine.CoroutinePhase(false);
                Engine.InvokePhase();
                DOTween.Step();
                Engine.MessagePhase("OnGUI");
                Engine.CoroutinePhase(true);
                Engine.DestroyPhase();
            });
            Engine.inFrame = false;
            Input.down.Clear();
            Input.mouseDown = false;
            Engine.time += FrameTime;
            Engine.frame++;
        }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Runs frames until condition holds, at most maxFrames; true if it held.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 600)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Frame();
            }
            return condition();
        }

        /// <summary>Lets the engine wait for a background task (a server call) before the next frame.</summary>
        public static void Track(Task task)
        {
            // Async continuations are queued before synchronous ones run, so once this one is done the game's
            // ContinueWith callbacks are queued on the engine.
            Task settled = task.ContinueWith(_ => { }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
            lock (tracked) tracked.Add(settled);
        }

        /// <summary>Waits (up to TrackWaitSeconds) until every tracked task, including ones tracked meanwhile, is done.</summary>
        static void WaitTracked()
        {
            var clock = Stopwatch.StartNew();
            while (true)
            {
                Task[] pending;
                lock (tracked)
                {
                    tracked.RemoveAll(t => t.IsCompleted);
                    pending = tracked.ToArray();
                }
                double left = TrackWaitSeconds - clock.Elapsed.TotalSeconds;
                if (pending.Length == 0 || left <= 0) return;
                try
                {
                    Task.WaitAll(pending, TimeSpan.FromSeconds(left));
                }
                catch (AggregateException)
                {
                    // a faulted server call is the game's to handle, in its continuation
                }
            }
        }

        // ----- input -----
        /// <summary>Keys pressed together for the next frame (GetKeyDown and GetKey true for that frame).</summary>
        public static void PressKeys(params KeyCode[] keys)
        {
            Input.down.UnionWith(keys);
            Frame();
        }

        /// <summary>Keys held from now on (GetKey true) until HoldKeys() is called with none.</summary>
        public static void HoldKeys(params KeyCode[] keys)
        {
            Input.held.Clear();
            Input.held.UnionWith(keys);
        }

        /// <summary>Pointer (left mouse) pressed at a screen point: Input.mousePosition there, GetMouseButton(0) true and
        /// GetMouseButtonDown(0) true next frame, when the press goes to the raycast's handler.</summary>
        public static void PointerDown(Vector2 screen)
        {
            Input.pointer = screen;
            Input.mouseHeld = true;
            hasPointer = true;
            downPending = true;
        }

        /// <summary>Pointer moved to a screen point (a drag while held; enter/exit raised on the next frame).</summary>
        public static void PointerMove(Vector2 screen)
        {
            Input.pointer = screen;
            hasPointer = true;
        }

        /// <summary>Pointer released (IPointerUpHandler of the pressed object on the next frame).</summary>
        public static void PointerUp() { upPending = true; }

        /// <summary>What a player's click does: the pointer moves to the object's screen centre and the mouse is pressed and
        /// released over one frame (GetMouseButtonDown(0) true, enter/exit raised); then a Button's onClick is invoked, a Toggle
        /// is switched on (isOn = !isOn outside a ToggleGroup), an InputField is selected. Refused (false) when the object is not
        /// active in the hierarchy or the Button/Toggle is not interactable.</summary>
        public static bool Click(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            var selectable = go.GetComponent<Selectable>();
            if (selectable != null && (!selectable.interactable || !selectable.enabled)) return false;
            bool wasHeld = Input.mouseHeld;
            Input.pointer = ScreenPointOf(go);
            hasPointer = true;
            Input.mouseHeld = true;
            Input.mouseDown = true;
            clickTarget = go;
            Frame();
            Input.mouseHeld = wasHeld;
            return true;
        }

        /// <summary>Screen point of an object's centre (its transform position through Camera.main).</summary>
        public static Vector2 ScreenPointOf(GameObject go) { return Camera.ToScreen(Camera.main, go.transform.position); }

        /// <summary>Every live GameObject of the scene (not prefabs), in hierarchy order (roots in creation order).</summary>
        public static List<GameObject> SceneObjects() { return Engine.SceneObjects(); }

        /// <summary>The first live active scene object with that name, or null.</summary>
        public static GameObject Find(string name)
        {
            return Engine.SceneObjects().Find(go => go.name == name && go.activeInHierarchy);
        }

        // ----- what the engine was asked to do -----
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;
        public static string LastLabel;

        // ----- the pointer's events -----

        /// <summary>Hover (enter/exit on the topmost hit and its parents), then press, drag or release.</summary>
        static void PointerPhase()
        {
            if (!hasPointer) return;
            var data = new PointerEventData(EventSystem.current) { position = Input.pointer, pointerId = -1 };
            var hits = GraphicRaycaster.RaycastAll(Input.pointer);
            var top = hits.Count > 0 ? hits[0] : null;
            Hover(top, data);
            if (downPending)
            {
                downPending = false;
                Input.mouseDown = true;
                dragFrom = Input.pointer;
                pressed = HandlerOf<IPointerDownHandler>(top);
                if (pressed != null) Execute<IPointerDownHandler>(pressed, h => h.OnPointerDown(data));
                return;
            }
            if (pressed != null && Input.mouseHeld && (Input.pointer.x != dragFrom.x || Input.pointer.y != dragFrom.y))
            {
                dragFrom = Input.pointer;
                Execute<IDragHandler>(pressed, h => h.OnDrag(data));
            }
            if (upPending)
            {
                upPending = false;
                Input.mouseHeld = false;
                var released = pressed;
                pressed = null;
                if (released != null) Execute<IPointerUpHandler>(released, h => h.OnPointerUp(data));
            }
        }

        static void Hover(GameObject over, PointerEventData data)
        {
            var chain = new List<GameObject>();
            for (var t = over is null ? null : over.transform; !(t is null); t = t.parentT) chain.Add(t.go);
            foreach (var old in hovered)
            {
                if (!chain.Contains(old) && old != null) Execute<IPointerExitHandler>(old, h => h.OnPointerExit(data));
            }
            foreach (var now in chain)
            {
                if (!hovered.Contains(now)) Execute<IPointerEnterHandler>(now, h => h.OnPointerEnter(data));
            }
            hovered = chain;
        }

        /// <summary>go or its nearest parent with an active handler of type T.</summary>
        static GameObject HandlerOf<T>(GameObject go)
        {
            for (var t = go is null ? null : go.transform; !(t is null); t = t.parentT)
            {
                foreach (var c in t.go.components)
                {
                    if (c is T && Receives(c)) return t.go;
                }
            }
            return null;
        }

        static void Execute<T>(GameObject go, Action<T> call)
        {
            foreach (var c in go.components.ToArray())
            {
                if (!(c is T handler) || !Receives(c)) continue;
                try
                {
                    call(handler);
                }
                catch (Exception e)
                {
                    Engine.LogException(e, c, typeof(T).Name);
                }
            }
        }

        static bool Receives(Component c) { return !(c is Behaviour b) || b.isActiveAndEnabled; }

        /// <summary>The action of EngineDriver.Click on its object.</summary>
        static void ClickPhase()
        {
            if (clickTarget is null) return;
            var go = clickTarget;
            clickTarget = null;
            try
            {
                var button = go.GetComponent<Button>();
                if (button != null) button.onClick.Invoke();
                var toggle = go.GetComponent<Toggle>();
                if (toggle != null) toggle.isOn = toggle.group != null || !toggle.isOn;
                var field = go.GetComponent<InputField>();
                if (field != null) field.OnPointerClick(new PointerEventData(EventSystem.current) { position = Input.pointer });
            }
            catch (Exception e)
            {
                Engine.LogException(e, go, "click");
            }
        }
    }
}
