// Replacement for the Reporter in-game log viewer: it keeps every log line, and each draw writes the
// lines that came since the last one.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public List<string> logs = new List<string>();
    int shown;

    void OnEnable() => Application.logMessageReceived += Keep;
    void OnDisable() => Application.logMessageReceived -= Keep;

    void Keep(string condition, string stackTrace, LogType type) => logs.Add(type + ": " + condition);

    public void OnGUIDraw()
    {
        for (; shown < logs.Count; shown++) System.Console.Error.WriteLine("[Reporter] " + logs[shown]);
    }
}
