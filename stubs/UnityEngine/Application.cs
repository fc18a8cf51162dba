// Stand-in for the Unity engine's application, time, screen, log, device and platform calls, web
// requests and art assets (not the engine itself). Device and platform calls print a line and do
// nothing else; art is a blank placeholder with a name.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>Set by the host's --offline.</summary>
        public static bool offline;
        /// <summary>True once Quit was called; the host then ends the run.</summary>
        public static bool quitting;

        public static NetworkReachability internetReachability
        {
            get { return offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        /// <summary>Loads the level at the end of this frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitting = true;
        }
    }

    public static class Time
    {
        public const float frameTime = 1f / 60f;
        private static double now;

        public static float time { get { return (float)now; } }
        public static float deltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            deltaTime = frameTime * timeScale;
            now += deltaTime;
        }

        internal static void Reset()
        {
            now = 0;
            frameCount = 0;
            deltaTime = 0;
            timeScale = 1f;
        }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public enum AndroidActivityIndicatorStyle
    {
        Large
    }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
            Console.WriteLine("Handheld.SetActivityIndicatorStyle(" + style + ")");
        }

        public static void StartActivityIndicator()
        {
            Console.WriteLine("Handheld.StartActivityIndicator()");
        }

        public static void StopActivityIndicator()
        {
            Console.WriteLine("Handheld.StopActivityIndicator()");
        }
    }

    /// <summary>A native Java class: a call prints itself and does nothing else.</summary>
    public class AndroidJavaClass
    {
        private readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Console.WriteLine("AndroidJavaClass " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets()
        {
            Console.WriteLine("Resources.UnloadUnusedAssets()");
        }
    }

    /// <summary>A GET over HTTP, or a read of a file:// url, running beside the frames.</summary>
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly Task task;
        private byte[] data;
        private string failure;

        public WWW(string url)
        {
            task = Task.Run(async () =>
            {
                if (url.StartsWith("file://"))
                {
                    string path = new Uri(url).LocalPath;
                    try
                    {
                        data = File.ReadAllBytes(path);
                    }
                    catch (Exception)
                    {
                        failure = "Couldn't open file " + path;
                    }
                    return;
                }
                try
                {
                    using (HttpResponseMessage response = await client.GetAsync(url))
                    {
                        if (response.IsSuccessStatusCode) data = await response.Content.ReadAsByteArrayAsync();
                        else failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e)
                {
                    failure = e.InnerException != null ? e.InnerException.Message : e.Message;
                }
            });
        }

        public bool isDone { get { return task.IsCompleted; } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error { get { return isDone ? failure : null; } }
        public byte[] bytes { get { return isDone && data != null ? data : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        /// <summary>Gives the request up to two seconds, so that a local answer lands in one frame.</summary>
        internal void WaitBriefly()
        {
            task.Wait(TimeSpan.FromSeconds(2));
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class Font : Object
    {
    }

    public class Material : Object
    {
    }

    public class Shader : Object
    {
    }

    public class Animation : Component
    {
    }

    public class AnimationClip : Object
    {
    }
}
