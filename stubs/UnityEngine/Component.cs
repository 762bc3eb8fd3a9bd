// Stand-in for Unity's engine (UnityEngine): components and the messages the player sends them.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken, started, on;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;

        internal Component Clone()
        {
            // Every field is copied shallowly, private ones too, so references to the source's own
            // objects still point at the source. Unity copies serialized fields and remaps
            // references within the cloned hierarchy.
            var copy = (Component)MemberwiseClone();
            copy.awoken = copy.started = copy.on = false;
            return copy;
        }

        /// <summary>
        /// Calls the method of that name, private or public, that takes no value or this value.
        /// </summary>
        internal bool Call(string method, object value = null)
        {
            foreach (var m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var parameters = m.GetParameters();
                if (m.Name != method || parameters.Length > 1) continue;
                if (parameters.Length == 1 && !parameters[0].ParameterType.IsInstanceOfType(value)) continue;
                m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, parameters.Length == 0 ? null : new[] { value }, null);
                return true;
            }
            return false;
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the coroutine to its first yield at once; PlayerLoop.Frame resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Run(routine, null);
        }

        public void StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Run((IEnumerator)method.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            PlayerLoop.coroutines.RemoveAll(c => ReferenceEquals(c.owner, this) && c.method == methodName);
        }

        void Run(IEnumerator routine, string methodName)
        {
            var coroutine = new Coroutine { owner = this, routine = routine, method = methodName };
            PlayerLoop.coroutines.Add(coroutine);
            coroutine.Step();
        }
    }

    internal class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        object wait;
        float resumeAt;

        /// <summary>
        /// Only WaitForSeconds and AsyncOperation hold a coroutine back. Any other yielded value,
        /// including a nested IEnumerator, resumes on the next frame, whereas Unity waits for a
        /// nested coroutine to finish.
        /// </summary>
        internal bool Ready => wait is WaitForSeconds ? Time.time >= resumeAt : !(wait is AsyncOperation) || ((AsyncOperation)wait).isDone;

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                PlayerLoop.coroutines.Remove(this);
                return;
            }
            wait = routine.Current;
            if (wait is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)wait).seconds;
        }
    }

    /// <summary>
    /// Positions and rotations are not composed through parents: localRotation is rotation.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Quaternion localRotation { get => rotation; set => rotation = value; }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                if (parentTransform) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value) value.children.Add(this);
                PlayerLoop.Sync(gameObject);
            }
        }

        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void Rotate(Vector3 axis, float angle)
        {
            rotation = rotation * Quaternion.AngleAxis(angle, axis);
        }
    }

    public class Collider : Component { }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    /// <summary>
    /// Plays nothing aloud: it only keeps the time a clip would be playing.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        bool playing;
        float oneShotEnd;

        public bool isPlaying => playing || Time.unscaledTime < oneShotEnd;

        /// <summary>
        /// Play ignores the clip and loop, so isPlaying stays true until Stop. In Unity, a clip
        /// that does not loop stops at its end.
        /// </summary>
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip) { oneShotEnd = Time.unscaledTime + clip.length; }
    }
}
