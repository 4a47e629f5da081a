// Stand-in for Unity's MonoBehaviour and WaitForSeconds: Invoke and coroutines run on the
// stand-in's frame loop (Host.cs), on scaled time, and end with their object.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Later { owner = this, method = methodName, due = Host.time + time });

        public void StartCoroutine(IEnumerator routine) => Host.Run(new Host.Routine { owner = this, steps = routine });

        public void StartCoroutine(string methodName, object value) => StartCoroutine((IEnumerator)Host.Send(this, methodName, value));
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
