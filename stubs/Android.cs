// Stand-in for the app's Android activity (the host, not rebuilt): the scripts call it through
// AndroidJavaObject.Call; each call is printed and kept. Its answers come from example/'s `send`.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly List<string> Calls = new List<string>();
        internal static readonly AndroidJavaObject currentActivity = new AndroidJavaObject();

        internal AndroidJavaObject() { }

        public void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            Calls.Add(call);
            Engine.Print("android: " + call);
        }

        public override string ToString() => "currentActivity, " + Calls.Count + " calls";
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject => fieldName == "currentActivity" ? (T)currentActivity : null;
    }
}
