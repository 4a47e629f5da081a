// Stand-in for Unity's Android bridge. The activity behind it (ads, toasts, links) is an ad
// service and is not here: each call is printed as one line and does nothing else, except that a
// runnable handed to it (runOnUiThread) is run. A reference result is a new stand-in named after
// the call; a value result is the type's default.
using System;
using System.Linq;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        readonly string name;

        public AndroidJavaObject(string className, params object[] args)
        {
            name = args.Length == 0 ? className : className + "(" + string.Join(", ", args) + ")";
        }

        public override string ToString() => name;

        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);
        public T Call<T>(string methodName, params object[] args) => Reach<T>(methodName, "(" + string.Join(", ", args) + ")", args);
        public T CallStatic<T>(string methodName, params object[] args) => Call<T>(methodName, args);
        public T GetStatic<T>(string fieldName) => Reach<T>(fieldName, "", new object[0]);

        T Reach<T>(string member, string arguments, object[] args)
        {
            Console.WriteLine("android: " + name + "." + member + arguments);
            foreach (var runnable in args.OfType<AndroidJavaRunnable>()) runnable();
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(member) : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
