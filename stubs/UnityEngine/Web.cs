// Stand-ins for what lies outside the phone: the internet (WWW), scene loading (SceneManager),
// sign-in (Social) and Android's Java bridge (AndroidJavaClass/AndroidJavaObject).
// STANDIN_INTERNET names a folder that stands in for the internet: a GET of http(s)://host/path
// reads the file host/path there ("/" reads host/index); without it every request fails.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class WWW : AsyncOperation
    {
        public string error { get; }
        public byte[] bytes { get; }
        public string text => bytes == null ? null : System.Text.Encoding.UTF8.GetString(bytes);

        public WWW(string url)
        {
            // Finished on construction, unlike Unity, where the request runs over later frames and
            // isDone turns true only when it ends.
            isDone = true;
            string root = Environment.GetEnvironmentVariable("STANDIN_INTERNET");
            if (string.IsNullOrEmpty(root)) { error = "Cannot resolve destination host"; return; }
            Uri uri = new Uri(url);
            string path = uri.AbsolutePath.Trim('/');
            string file = Path.Combine(root, uri.Host, path.Length == 0 ? "index" : path);
            if (File.Exists(file)) bytes = File.ReadAllBytes(file);
            else error = "404 Not Found";
        }
    }

    public class AndroidJavaObject
    {
        internal readonly string className;
        internal readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            string what = string.Join(", ", args.Select(a => a is AndroidJavaObject j ? j.className + " [" + string.Join("; ", j.calls) + "]" : a));
            Debug.Log("android: " + className + "." + methodName + "(" + what + ")");
        }

        /// <summary>
        /// Records the call and returns the default, unlike Unity, which calls the Java method and
        /// returns its result.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add(methodName + " " + string.Join(" = ", args));
            return default;
        }

        public T GetStatic<T>(string fieldName) =>
            (T)(typeof(T) == typeof(string) ? className + "." + fieldName : (object)new AndroidJavaObject(fieldName));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class Social
    {
        public static SocialPlatforms.ILocalUser localUser { get; } = new SocialPlatforms.LocalUser();
        public static void ShowLeaderboardUI() => Debug.Log("leaderboard shown");
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    /// <summary>Signs in at once when asked.</summary>
    class LocalUser : ILocalUser
    {
        internal static bool signedIn;
        public bool authenticated => signedIn;
        public void Authenticate(Action<bool> callback) { signedIn = true; callback?.Invoke(true); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) => Host.LoadSceneAsync(sceneName);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Host.LoadSceneAsync(Host.SceneName(sceneBuildIndex));
    }
}
