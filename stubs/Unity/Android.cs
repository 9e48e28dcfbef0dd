// Stands in for Unity: AndroidJavaClass, AndroidJavaObject, AndroidJNI. Off Android there is no Java behind them:
// calls do nothing and return default values (empty strings for strings, a blank object for Java objects).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { }
        internal static T Default<T>() =>
            typeof(T) == typeof(string) ? (T)(object)"" : typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("") : default;
        public IntPtr GetRawObject() => IntPtr.Zero;
        public T Get<T>(string fieldName) => Default<T>();
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) => Default<T>();
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string fieldName) => Default<T>();
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => Default<T>();
    }

    public static class AndroidJNI
    {
        public static int AttachCurrentThread() => 0;
        public static int PushLocalFrame(int capacity) => 0;
        public static IntPtr PopLocalFrame(IntPtr ptr) => IntPtr.Zero;
    }
}
