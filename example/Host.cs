/*
 * Replays typed commands against the current scene as inspector edits, reflected method calls and
 * pointer and keyboard events sent in the order Unity's event system uses. Execute installs
 * Engine.Context as the synchronization context, and Run dispatches on the first word and prints
 * any exception as an error line. Find locates objects by walking the scene tree from
 * SceneManager.CurrentRoot. The fields hovered, pressed, dragged, clicked, pressPosition and
 * dragging carry pointer state from one command to the next, so a release, drag or click depends
 * on the press before it. Named Input System actions are posted to Engine.Context rather than
 * performed inline.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Turns typed commands into what Unity's inspector, pointer and keyboard would deliver to the
    /// running scene. Execute returns the seconds to wait before the next command, or -1 to quit.
    /// </summary>
    public class Host
    {
        /// <summary>A command runs as game code on the main thread, with the frame context as the thread's context.</summary>
        public float Execute(string line)
        {
            // The caller's context is kept so the frame loop's thread gets it back whatever the
            // command does.
            SynchronizationContext caller = SynchronizationContext.Current;
            // Awaits inside a command capture the current context, so an async void method reached
            // through Call resumes on Engine.Context instead of on a thread-pool thread.
            SynchronizationContext.SetSynchronizationContext(Engine.Context);
            try
            {
                return Run(line);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(caller);
            }
        }

        float Run(string line)
        {
            // Blank lines and lines starting with # are comments; returning 0 lets the next
            // command run on the next frame without a delay.
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return 0;
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Everything after the command word, with its inner spaces kept, so an object path
            // with spaces survives: "click Login/Send Button" gives rest "Login/Send Button".
            string rest = line.Substring(words[0].Length).Trim();
            try
            {
                switch (words[0])
                {
                    case "quit": return -1;
                    // The delay in seconds, parsed with the invariant culture so "0.5" reads the
                    // same in every locale; Program adds it to Time.time to get the resume time.
                    case "wait": return float.Parse(rest, CultureInfo.InvariantCulture);
                    case "show": Show(rest); return 0;
                    case "press": Press(rest); return 0;
                    case "release": Release(rest); return 0;
                    // A click presses and releases on the same target, so Release finds the same
                    // click handler it recorded and sends OnPointerClick.
                    case "click":
                        Press(rest);
                        Release(rest);
                        return 0;
                    case "hover": Hover(Find(rest)); return 0;
                    // Only the exit event is sent; hovered keeps its value, so a later hover on
                    // the same object sends no enter.
                    case "exit": Send<IPointerExitHandler>(Find(rest), (h, e) => h.OnPointerExit(e)); return 0;
                    case "mouse":
                        // Coordinates come as two separate words, as in "mouse 640 360"; a missing
                        // word throws IndexOutOfRangeException, which is printed as an error.
                        MoveMouse(new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)));
                        return 0;
                    case "escape": Perform("Escape"); return 0;
                    case "type": Type(rest); return 0;
                    case "toggle":
                        // The object name is everything before the last space, so it may contain
                        // spaces; any last word other than "on" turns the toggle off.
                        Find(rest.Substring(0, rest.LastIndexOf(' '))).GetComponent<Toggle>().isOn = rest.EndsWith(" on");
                        return 0;
                    case "set": SetField(rest); return 0;
                    // Any other first word is read as Object.Method args and resolved by
                    // reflection.
                    default: Call(line); return 0;
                }
            }
            catch (Exception e)
            {
                // Reflection wraps a method's own exception in TargetInvocationException;
                // unwrapping prints the real type and message.
                if (e is TargetInvocationException t) e = t.InnerException;
                Console.Out.WriteLine($"Error: {e.GetType().Name}: {e.Message}");
                // An error never ends the script: the next command still runs.
                return 0;
            }
        }

        /// <summary>A whole object name, or a path Parent/Child; inactive objects are found too.</summary>
        public GameObject Find(string name)
        {
            // The first segment must equal an object's whole name; the remaining segments are
            // resolved below it with Transform.Find.
            string[] path = name.Split('/');
            foreach (GameObject go in All())
            {
                if (go.name != path[0]) continue;
                // When the first match lacks the child path, the loop moves on to later objects
                // with the same name instead of failing.
                Transform t = path.Length == 1 ? go.transform : go.transform.Find(string.Join("/", path.Skip(1)));
                if (t != null) return t.gameObject;
            }
            // Call relies on this ArgumentException to try a longer object name.
            throw new ArgumentException($"no object named {name}");
        }

        /// <summary>
        /// Depth-first pre-order from the scene root, which is yielded first; children are pushed
        /// last-to-first so they pop in sibling order. Walking transforms includes inactive
        /// objects, and the lazy iterator lets Find stop at its first match.
        /// </summary>
        static IEnumerable<GameObject> All()
        {
            var stack = new Stack<Transform>();
            stack.Push(SceneManager.CurrentRoot.transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.childCount - 1; i >= 0; i--) stack.Push(t.GetChild(i));
            }
        }

        /// <summary>Object.Method args: the object's name may hold spaces and dots.</summary>
        void Call(string line)
        {
            string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Each dot, from left to right, is tried as the split between object name and method:
            // "Score.Board.Reset 3" tries "Score", then "Score.Board". An unknown name moves on to
            // the next dot, but the first name that is found decides, and if it has no matching
            // method the command fails there.
            for (int dot = line.IndexOf('.'); dot > 0; dot = line.IndexOf('.', dot + 1))
            {
                string name = line.Substring(0, dot);
                string[] after = line.Substring(dot + 1).Split(' ', StringSplitOptions.RemoveEmptyEntries);
                GameObject go;
                try { go = Find(name); } catch (ArgumentException) { continue; }
                string[] args = after.Skip(1).ToArray();
                foreach (MonoBehaviour component in go.GetComponents<MonoBehaviour>())
                {
                    // The first public instance method with that name and argument count wins,
                    // searching components in GetComponents order; generic methods are skipped
                    // because their parameters can't be converted.
                    MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                        .FirstOrDefault(m => m.Name == after[0] && m.GetParameters().Length == args.Length && !m.ContainsGenericParameters);
                    if (method == null) continue;
                    // Each word is converted to its parameter's declared type by Convert, so
                    // "Player.SetScore 3" passes the int 3.
                    object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
                    object result = method.Invoke(component, values);
                    // Only non-void results are printed.
                    if (method.ReturnType != typeof(void)) Console.Out.WriteLine(SceneKit.Describe(result));
                    return;
                }
                throw new ArgumentException($"{name} has no method {after[0]} taking {args.Length} arguments");
            }
            throw new ArgumentException($"unknown command: {line}");
        }

        static object Convert(string text, System.Type type)
        {
            // Strings pass as typed, enums are matched ignoring case, and a Vector2 is written
            // "x,y" with no space because arguments are split on spaces, e.g. "1.5,-2" gives (1.5,
            // -2).
            if (type == typeof(string)) return text;
            if (type.IsEnum) return Enum.Parse(type, text, true);
            if (type == typeof(Vector2))
            {
                float[] v = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                return new Vector2(v[0], v[1]);
            }
            // Everything else goes through IConvertible with the invariant culture, e.g. "true" to
            // bool or "3" to int; other types throw and are reported by Run.
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// hovered is the object that last got an enter, pressed the target of the last down,
        /// dragged and clicked the nearest drag and click handlers found at press time.
        /// </summary>
        private GameObject hovered, pressed, dragged, clicked;
        /// <summary>
        /// Copied into every event Send builds, so handlers see where the button went down.
        /// </summary>
        private Vector2 pressPosition;
        /// <summary>
        /// Set by the first move while dragged is set; it decides whether Release sends an
        /// end-drag.
        /// </summary>
        private bool dragging;

        /// <summary>
        /// The left button (or "right") goes down: on the named object, the pointer moving onto it
        /// first, or else on what is under the pointer; the Input System's action fires too.
        /// </summary>
        void Press(string name)
        {
            // The right button only performs its action; no pointer events are sent for it.
            if (name == "right")
            {
                Perform("RightPressed");
                return;
            }
            // A named press first moves the pointer to the object's center, which sends the exit,
            // enter and any drag events that move causes.
            if (name.Length > 0) PointAt(Find(name));
            // A named object receives the down event itself, while an unnamed press climbs from
            // the raycast hit to the nearest down handler.
            pressed = name.Length > 0 ? Find(name) : Handler<IPointerDownHandler>(UnderPointer());
            dragged = Handler<IDragHandler>(name.Length > 0 ? Find(name) : UnderPointer());
            clicked = Handler<IPointerClickHandler>(name.Length > 0 ? Find(name) : UnderPointer());
            // Read after the pointer moved, so on a named press it is the object's center.
            pressPosition = Input.mousePosition;
            // The action is only queued, while OnPointerDown runs right away, so game code sees
            // the down event before the action fires.
            Perform("LeftPressed");
            Send<IPointerDownHandler>(pressed, (h, e) => h.OnPointerDown(e));
        }

        /// <summary>The button comes up on the named object, or else on the one it went down on.</summary>
        void Release(string name)
        {
            if (name == "right")
            {
                Perform("RightReleased");
                return;
            }
            // Without a name the up event goes to the object that received the down, wherever the
            // pointer now is.
            GameObject target = name.Length > 0 ? Find(name) : pressed;
            // Cleared before any event is sent.
            pressed = null;
            Perform("LeftReleased");
            Send<IPointerUpHandler>(target, (h, e) => h.OnPointerUp(e));
            // A click: the button comes up over the object it went down on.
            if (clicked != null && clicked == Handler<IPointerClickHandler>(name.Length > 0 ? target : UnderPointer()))
                Send<IPointerClickHandler>(clicked, (h, e) => h.OnPointerClick(e));
            clicked = null;
            // A press and release with no move in between sends no drag events at all.
            if (dragging) Send<IEndDragHandler>(dragged, (h, e) => h.OnEndDrag(e));
            dragging = false;
            dragged = null;
        }

        /// <summary>The pointer moves onto the object, which gets the enter even when it is no raycast target.</summary>
        void Hover(GameObject go)
        {
            // PointAt goes through MoveMouse, which may already have set hovered to the enter
            // handler under the pointer; the lines below then move hovered to go itself.
            PointAt(go);
            if (hovered == go) return;
            Send<IPointerExitHandler>(hovered, (h, e) => h.OnPointerExit(e));
            hovered = go;
            Send<IPointerEnterHandler>(go, (h, e) => h.OnPointerEnter(e));
        }

        void PointAt(GameObject go)
        {
            // The cast requires a RectTransform; an object with a plain Transform throws
            // InvalidCastException, reported by Run.
            var rect = (RectTransform)go.transform;
            // The world position is the pivot; adding the rect's center offset gives the middle,
            // e.g. a 200x60 rect pivoted at its bottom-left has center offset (100, 30).
            MoveMouse((Vector2)rect.position + rect.rect.center);
        }

        /// <summary>The pointer moves: the position feeds the Input System, exit and enter go to the
        /// objects it leaves and reaches, and with the button down the pressed object is dragged, as
        /// Unity's event system sends them.</summary>
        void MoveMouse(Vector2 position)
        {
            // The old position is kept so OnBeginDrag reports where the movement started.
            Vector2 from = Input.mousePosition;
            Input.mousePosition = position;
            Perform("MousePosition", position);
            if (dragged != null)
            {
                // On the first move after a press with a drag handler, begin-drag goes out at the
                // old position, then drag at the new one.
                if (!dragging) Send<IBeginDragHandler>(dragged, (h, e) => h.OnBeginDrag(e), from);
                dragging = true;
                Send<IDragHandler>(dragged, (h, e) => h.OnDrag(e));
            }
            // The enter target is the nearest enter handler above the raycast hit; when nothing is
            // hit it is null, so the old object gets its exit and hovered becomes null.
            GameObject now = Handler<IPointerEnterHandler>(UnderPointer());
            if (now == hovered) return;
            Send<IPointerExitHandler>(hovered, (h, e) => h.OnPointerExit(e));
            hovered = now;
            Send<IPointerEnterHandler>(hovered, (h, e) => h.OnPointerEnter(e));
        }

        static GameObject UnderPointer()
        {
            var results = new List<RaycastResult>();
            // A fresh PointerEventData at the current mouse position; only the first raycast
            // result is used.
            EventSystem.current.RaycastAll(new PointerEventData(EventSystem.current) { position = Input.mousePosition }, results);
            return results.Count > 0 ? results[0].gameObject : null;
        }

        /// <summary>The object or nearest parent that handles the event.</summary>
        static GameObject Handler<T>(GameObject go)
        {
            // Climbs from the object to the root; a null object or no handler on the way gives
            // null, which Send ignores.
            for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
                if (t.GetComponent<T>() != null) return t.gameObject;
            return null;
        }

        void Send<T>(GameObject go, Action<T, PointerEventData> deliver, Vector2? at = null)
        {
            if (go == null) return;
            // Each call builds a new PointerEventData, so nothing set by one handler carries to
            // the next event; at overrides the position, as begin-drag does.
            var data = new PointerEventData(EventSystem.current) { position = at ?? Input.mousePosition, pressPosition = pressPosition };
            // Every component of that type on this one object gets the same data; parents are not
            // reached.
            foreach (T handler in go.GetComponents<T>()) deliver(handler, data);
        }

        /// <summary>The scene's input actions of that name fire at the start of the next frame.</summary>
        static void Perform(string action, object value = null)
        {
            // Inactive PlayerInputs are included, those without actions are skipped, and each
            // matching action is posted separately with the value captured.
            foreach (PlayerInput input in SceneManager.CurrentRoot.GetComponentsInChildren<PlayerInput>(true))
            {
                InputAction found = input.actions?.FindAction(action);
                if (found != null) Engine.Context.Post(_ => found.Perform(value), null);
            }
        }

        void Type(string rest)
        {
            // The object name is the first word only; without a text part the field is emptied.
            int space = rest.IndexOf(' ');
            string name = space < 0 ? rest : rest.Substring(0, space);
            Find(name).GetComponent<TMP_InputField>().text = space < 0 ? "" : rest.Substring(space + 1);
        }

        /// <summary>set Object Component.field value: an inspector edit, then OnValidate.</summary>
        void SetField(string rest)
        {
            // The last two words are Component.field and the value, so the value can't contain
            // spaces while the object name before them can.
            string[] words = rest.Split(' ');
            string value = words[words.Length - 1], target = words[words.Length - 2];
            GameObject go = Find(string.Join(" ", words.Take(words.Length - 2)));
            string[] parts = target.Split('.');
            // The component is matched by its short type name and the first match is used; none
            // matching throws InvalidOperationException.
            Component component = go.GetComponents<Component>().First(c => c.GetType().Name == parts[0]);
            FieldInfo field = SceneKit.FieldOf(component.GetType(), parts[1]);
            field.SetValue(component, Convert(value, field.FieldType));
            // OnValidate follows the assignment, as after an inspector edit, and only
            // MonoBehaviours get it.
            if (component is MonoBehaviour mono) Engine.Send(mono, "OnValidate");
        }

        void Show(string name)
        {
            // Without a name, the root's direct children are listed.
            if (name.Length == 0)
            {
                foreach (Transform child in SceneManager.CurrentRoot.transform) Console.Out.WriteLine(child.name);
                return;
            }
            GameObject go = Find(name);
            Console.Out.WriteLine($"{go.name} (active: {go.activeSelf})");
            foreach (Component component in go.GetComponents<Component>())
            {
                Console.Out.WriteLine($"  {component.GetType().Name}");
                if (component is RectTransform rect)
                    Console.Out.WriteLine($"    anchoredPosition = {rect.anchoredPosition}, sizeDelta = {rect.sizeDelta}, rotation = {rect.localRotation}, scale = {rect.localScale}");
                // Walks from the component's type up through its base types, stopping at the first
                // one in the UnityEngine namespace; DeclaredOnly lists each field once, and only
                // public or [SerializeField] fields are shown.
                for (System.Type t = component.GetType(); t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                            Console.Out.WriteLine($"    {f.Name} = {SceneKit.Describe(f.GetValue(component))}");
            }
            // Only direct children are listed; use a Parent/Child path to look deeper.
            foreach (Transform child in go.transform) Console.Out.WriteLine($"  child: {child.name}");
        }
    }
}
