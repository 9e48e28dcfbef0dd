// The start's part of the Unity player: one loaded main scene, the host's touches and keys, and
// the screen's text lines.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Session
{
    public readonly MainScene Scene = new MainScene();
    private readonly Dictionary<Text, string> _shown = new Dictionary<Text, string>();

    public Session(string persistentDataPath)
    {
        PlayerHost.Reset(persistentDataPath);
        PlayerHost.LoadScene(Scene.Build);
    }

    public void Step(float deltaTime)
    {
        PlayerHost.Step(deltaTime);
    }

    /// <summary>Each visible text element as "Name: text" whenever it changed since the last call.</summary>
    public IEnumerable<string> ChangedLines()
    {
        var changed = new List<string>();
        foreach (var text in PlayerHost.SceneObjects.SelectMany(g => g.GetComponents<Text>()))
        {
            if (!text.enabled || !Visible(text.gameObject)) { _shown.Remove(text); continue; }
            var value = text.text ?? string.Empty;
            if (_shown.TryGetValue(text, out var old) ? old == value : value.Length == 0) continue;
            _shown[text] = value;
            changed.Add(text.gameObject.name + ": " + value.Replace("\n", " | "));
        }
        return changed;
    }

    /// <summary>The text a visible element shows now, or null.</summary>
    public string Shown(string name)
    {
        var target = GameObject.Find(name);
        var text = target && Visible(target) ? target.GetComponent<Text>() : null;
        return text && text.enabled ? text.text : null;
    }

    /// <summary>Shown on the screen: active, and no parent shrunk to nothing.</summary>
    public static bool Visible(GameObject target)
    {
        if (!target.activeInHierarchy) return false;
        for (var t = target.transform; t != null; t = t.parent)
            if (t.localScale.x == 0 || t.localScale.y == 0) return false;
        return true;
    }

    /// <summary>Applies one input line; returns a message for the user when it cannot.</summary>
    public string Apply(string line)
    {
        var parts = line.Trim().Split(' ', 3);
        GameObject target = parts.Length > 1 ? GameObject.Find(parts[1]) : null;
        if (target && !Visible(target)) target = null;
        switch (parts[0])
        {
            case "click" when target:
                PlayerHost.Click(target);
                return null;
            case "type" when target:
                PlayerHost.Type(target, parts.Length > 2 ? parts[2] : string.Empty);
                return null;
            case "swipe" when parts.Length > 1:
                float widths = float.Parse(parts[1]);
                PlayerHost.Drag(GameObject.Find(MainScene.GestureArea), new Vector2(widths * Screen.width, 0), 5);
                return null;
            case "key" when parts.Length > 1 && Enum.TryParse(parts[1], out KeyCode key):
                PlayerHost.PressKey(key);
                return null;
            case "click":
            case "type":
                return "not on screen: " + (parts.Length > 1 ? parts[1] : string.Empty);
            default:
                return "unknown: " + line;
        }
    }
}
