// Stand-in for Unity's web requests (WWW, WWWForm, UnityWebRequest) and PlayerPrefs: not Unity.
// There is no network here and the licence server can't be had: its stand-in always refuses, so
// every request ends refused and no reply is ever made.
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        public WWW(string url) => error = "refused: the licence server is not here (" + url + ")";

        public string error { get; }
        public string text => "";
        public override bool keepWaiting => false;
    }

    public class WWWForm
    {
        readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        public void AddField(string fieldName, string value) => fields[fieldName] = value;
    }

    // Kept in memory only, nothing preset and no file.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue) => values.GetValueOrDefault(key, defaultValue);
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public long responseCode { get; private set; }

        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest();

        // Refused: 403 Forbidden.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            isHttpError = true;
            responseCode = 403;
            return new UnityWebRequestAsyncOperation { isDone = true };
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }
}
