// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and for the game's Java
// activity on the Android side, which is not rebuilt. UnityPlayer.currentActivity is a plain
// activity that prints every call with its arguments; UChannel answers the channel named by the
// environment variable ANDROID_CHANNEL (empty when unset), UQuitGame ends the run as
// Application.Quit does, and nothing else is answered (the is...Hide queries give false).
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public virtual T GetStatic<T>(string fieldName)
        {
            return default;
        }

        public void Call(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public virtual T Call<T>(string methodName, params object[] args)
        {
            return default;
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public override T GetStatic<T>(string fieldName)
        {
            return className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? (T)(object)new Activity() : default;
        }
    }

    class Activity : AndroidJavaObject
    {
        public override T Call<T>(string methodName, params object[] args)
        {
            Console.WriteLine("[Android] " + methodName + "(" + string.Join(", ", args.Select(Show)) + ")");
            if (methodName == "UQuitGame")
            {
                EngineHost.Quit = true;
            }
            if (methodName == "UChannel")
            {
                return (T)(object)(Environment.GetEnvironmentVariable("ANDROID_CHANNEL") ?? "");
            }
            return default;
        }

        static string Show(object arg)
        {
            return arg is string[] list ? "[" + string.Join(", ", list) + "]" : arg is Activity ? "activity" : arg?.ToString() ?? "null";
        }
    }
}
