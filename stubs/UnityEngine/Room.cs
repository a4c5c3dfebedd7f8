// Stand-in for the engine's loaded scene, written for the host in example/: not the engine's code.
// The host makes objects into this one room and plays it frame by frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class Room
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Fixed physics steps in each frame; in the engine a frame holds none, one or several,
        /// as its length falls.
        /// </summary>
        public static int physicsSteps = 1;

        static List<MonoBehaviour> Scripts() => objects.SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList();

        internal static List<Collider> Colliders() => objects.Where(obj => obj.InPlay).SelectMany(obj => obj.components.OfType<Collider>()).ToList();

        /// <summary>
        /// One frame with the given buttons pressed: each physics step calls FixedUpdate on every
        /// script, then OnTriggerStay on both sides of every overlapping pair of which one is a
        /// trigger; then Start once and Update on every script.
        /// </summary>
        public static void Frame(params string[] buttonsDown)
        {
            Input.buttonsDown = buttonsDown;
            for (int step = 0; step < physicsSteps; step++)
            {
                foreach (MonoBehaviour script in Scripts())
                {
                    Send(script, "FixedUpdate");
                }
                List<Collider> colliders = Colliders();
                for (int i = 0; i < colliders.Count; i++)
                {
                    for (int j = i + 1; j < colliders.Count; j++)
                    {
                        Collider a = colliders[i], b = colliders[j];
                        if ((a.isTrigger || b.isTrigger) && a.gameObject.InPlay && b.gameObject.InPlay && a.Overlaps(b))
                        {
                            Send(a.gameObject, "OnTriggerStay", b);
                            Send(b.gameObject, "OnTriggerStay", a);
                        }
                    }
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.gameObject.InPlay && !script.started)
                {
                    script.started = true;
                    Send(script, "Start");
                }
                Send(script, "Update");
            }
            Input.buttonsDown = new string[0];
        }

        static void Send(GameObject obj, string message, Collider other)
        {
            foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToList())
            {
                Send(script, message, other);
            }
        }

        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            if (script.gameObject.InPlay)
            {
                MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }
}
