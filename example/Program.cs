/*
 * Reads commands from standard input until input ends or Application.quitting fires, runs each
 * one, then advances one frame. A command is wait, key, move, look, or an object name plus a
 * public method name and an optional argument. The method is called by reflection on the first
 * MonoBehaviour of that active object that has it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host does Unity's part: it loads the menu, then turns each typed line into a click, a wait, a key or a look, and runs a frame.
public static class Program
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Scenes.Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                // The appended empty word means a line with fewer words still has a w[1] or w[2]
                // to read. An empty line becomes [""], runs nothing and only advances the frame.
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray());
                // Every line, wait included, ends with one more frame, so wait 0.1 advances 5 + 1
                // = 6 frames.
                Engine.Frame();
            }
            catch (Exception e)
            {
                // Reflection wraps an exception thrown by the called method, so the inner one's
                // message is the one printed.
                Console.WriteLine((e.InnerException ?? e).Message);
            }
        }
    }

    static void Run(string[] w)
    {
        if (w[0] == "wait") Engine.Frames(float.Parse(w[1]));
        else if (w[0] == "key") Engine.Press(Enum.Parse<KeyCode>(w[1]));
        else if (w[0] == "move") Find(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
        else if (w[0] == "look")
        {
            Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex}, timeScale {Time.timeScale}");
            foreach (var pair in PlayerPrefs.values) Console.WriteLine($"saved {pair.Key} = {pair.Value}");
            foreach (var root in Engine.objects.Where(g => g.transform.parent == null)) Print(root, "");
        }
        else if (w[0] != "")
        {
            var component = Find(w[0]).GetComponents<MonoBehaviour>().FirstOrDefault(c => c.GetType().GetMethod(w[1]) != null);
            var method = component?.GetType().GetMethod(w[1]) ?? throw new Exception($"no method '{w[1]}' on {w[0]}");
            // A whole number is passed as an int. Any other word picks the first object of that
            // name, active or not, or null when there is none.
            object arg = int.TryParse(w[2], out int n) ? n : Engine.objects.FirstOrDefault(g => g.name == w[2]);
            method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { arg });
        }
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new Exception("no active object " + name);

    static void Print(GameObject g, string indent)
    {
        if (!g.activeSelf) return;
        var p = g.transform.position;
        Console.WriteLine(indent + g.name + (p.Equals(default(Vector3)) ? "" : " at " + p) + (g.GetComponent<Text>() is Text t ? $" \"{t.text}\"" : "")
            + (g.GetComponent<Button>()?.interactable == false ? " not interactable" : "") + (g.GetComponent<CanvasGroup>() is CanvasGroup c ? " alpha " + c.alpha : ""));
        for (int i = 0; i < g.transform.childCount; i++) Print(g.transform.GetChild(i).gameObject, indent + "  ");
    }
}
