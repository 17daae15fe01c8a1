// Stand-in for the Unity engine's static services: Time, Input, Application, Debug, JsonUtility
// (handed on to Newtonsoft.Json), ScreenCapture (writes a blank placeholder file) and Social.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { None, Space, C }

    public static class Input
    {
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool touch;

        /// <summary>A key given to the loop is held for one frame, so it is both held and newly down then.</summary>
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Only button 0 can ever be down in this stub; Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && touch;
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public static string persistentDataPath = ".";
        public static string dataPath = ".";
        public static int targetFrameRate = -1;

        public static event Action<string, string, LogType> logMessageReceived;

        internal static void Log(string message, LogType type)
        {
            Console.Error.WriteLine(message);
            // The stack trace handed to subscribers is always empty here, whereas Unity passes the
            // trace of the logging call.
            logMessageReceived?.Invoke(message, "", type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Application.Log(message?.ToString(), LogType.Log);
        public static void LogError(object message) => Application.Log(message?.ToString(), LogType.Error);
    }

    /// <summary>Writes public and [SerializeField] fields; FromJsonOverwrite leaves fields absent from the text as they are.</summary>
    public static class JsonUtility
    {
        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType) =>
                Clone.Serialized(objectType).Cast<MemberInfo>().ToList();

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnly(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj, settings);
        public static void FromJsonOverwrite(string json, object objectToOverwrite) => JsonConvert.PopulateObject(json, objectToOverwrite, settings);
    }

    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
            // Writes an empty file at once, whereas Unity saves a PNG of the rendered screen at
            // the end of the frame.
            File.WriteAllBytes(filename, Array.Empty<byte>());
        }
    }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
    }
}
