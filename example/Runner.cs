using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Passes the player's commands in, one a line: tap [N], click NAME, wait S, show, quit.
/// </summary>
public class Runner
{
    /// <summary>When set, wait runs its frames in real time, so the game's clock-based timers run out.</summary>
    public bool RealTime;
    readonly TextWriter output;

    public Runner(TextWriter output)
    {
        this.output = output;
    }

    /// <summary>Runs one command; false for quit.</summary>
    public bool Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "": return true;
            case "tap": Tap(argument == "" ? 1 : int.Parse(argument)); return true;
            case "click": Click(argument); return true;
            case "wait": Wait(float.Parse(argument, CultureInfo.InvariantCulture)); return true;
            case "show": output.Write(Show()); return true;
            case "quit": return false;
            default: output.WriteLine("unknown command: " + line); return true;
        }
    }

    /// <summary>One-finger touches on the tap button, a frame after each.</summary>
    public void Tap(int count)
    {
        for (int i = 0; i < count; i++)
        {
            GameObject tap = GameObject.Find("Tap");
            if (!tap || !tap.GetComponent<Button>().interactable)
            {
                output.WriteLine("tap refused");
                return;
            }
            Input.touchCount = 1;
            tap.GetComponent<Button>().onClick.Invoke();
            Input.touchCount = 0;
            PlayerLoop.Frame();
        }
    }

    /// <summary>A touch on the active object of this name, then the frames of a short pause, as before a player's next touch.</summary>
    public void Click(string name)
    {
        GameObject target = GameObject.Find(name);
        if (target && !Seen(target)) target = null;
        Button button = target ? target.GetComponent<Button>() : null;
        Toggle toggle = target ? target.GetComponent<Toggle>() : null;
        if (!target) output.WriteLine("no active " + name);
        else if (button && !Reaches(button)) output.WriteLine(name + " can't be clicked now");
        else if (button) button.onClick.Invoke();
        else if (toggle) toggle.isOn = !toggle.isOn;
        else target.SendMessage("OnMouseDown");
        Wait(0.1f);
    }

    /// <summary>Frames for the seconds given.</summary>
    public void Wait(float seconds)
    {
        for (float t = 0; t < seconds; t += PlayerLoop.FrameTime)
        {
            PlayerLoop.Frame();
            if (RealTime) Thread.Sleep(TimeSpan.FromSeconds(PlayerLoop.FrameTime));
        }
    }

    /// <summary>An object scaled to (almost) zero height, or held by one, cannot be seen or touched.</summary>
    static bool Seen(GameObject go)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
            if (t.localScale.y < 0.01f) return false;
        return true;
    }

    /// <summary>A click reaches a button that is interactable and not under an active lock panel.</summary>
    static bool Reaches(Button button)
    {
        if (!button.interactable) return false;
        for (Transform t = button.transform; t.parent != null; t = t.parent)
            for (int i = 0; i < t.parent.childCount; i++)
            {
                GameObject sibling = t.parent.GetChild(i).gameObject;
                if (sibling != t.gameObject && sibling.activeSelf && sibling.name.EndsWith(" panel")) return false;
            }
        return true;
    }

    /// <summary>The screen: texts, fills, sprites, buttons, toggles and what each sound source played last.</summary>
    public static string Show()
    {
        var screen = new StringBuilder();
        foreach (GameObject go in PlayerLoop.ActiveObjects().Where(Seen))
        {
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            Button button = go.GetComponent<Button>();
            Toggle toggle = go.GetComponent<Toggle>();
            AudioSource audio = go.GetComponent<AudioSource>();
            if (text) screen.AppendLine(go.name + ": " + text.text);
            if (image) screen.AppendLine(go.name + ": fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + (image.sprite ? " " + image.sprite.name : ""));
            if (sprite && sprite.sprite) screen.AppendLine(go.name + ": shows " + sprite.sprite.name);
            if (button) screen.AppendLine("[" + go.name + "]" + (Reaches(button) ? "" : " can't be clicked"));
            if (toggle) screen.AppendLine(go.name + ": " + (toggle.isOn ? "on" : "off"));
            if (audio && audio.lastClip) screen.AppendLine(go.name + " played " + audio.lastClip.name + " at volume " + audio.lastVolume.ToString(CultureInfo.InvariantCulture));
        }
        return screen.ToString();
    }
}
