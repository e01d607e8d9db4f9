// Stand-in for the device side of Unity's Java bridge (AndroidJavaClass, AndroidJavaObject): an
// object records the calls made on it, and Unity's current activity prints the intent it starts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public readonly string className;
        public readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

        public AndroidJavaObject(string className) => this.className = className;

        public void Call(string method, params object[] args)
        {
            calls.Add((method, args));
            if (className == "android.app.Activity" && method == "startActivity" && args[0] is AndroidJavaObject intent)
                Console.WriteLine("Android: startActivity " + intent.className + " "
                    + string.Join(", ", intent.calls.Select(c => c.method + "(" + string.Join(", ", c.args) + ")")));
        }

        // Calls on an intent return the intent itself.
        public T Call<T>(string method, params object[] args)
        {
            Call(method, args);
            return this is T self ? self : default;
        }

        // A string field reads as its qualified name; UnityPlayer's currentActivity is the activity.
        public T GetStatic<T>(string field)
        {
            if (typeof(T) == typeof(string)) return (T)(object)(className + "." + field);
            return (T)(object)new AndroidJavaObject("android.app.Activity");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
