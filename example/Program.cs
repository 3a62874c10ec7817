// The start: does the engine's part. It loads the menu, turns each typed line into a button press
// or time, and prints the screen after it.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The project's scripts, whose public methods are the buttons.
    /// </summary>
    static readonly Type[] Scripts = { typeof(MenuManager), typeof(GameManager), typeof(Attack), typeof(AnimalCounterAttack), typeof(AnimalCollider), typeof(AnimalsAttack), typeof(Anim_Levitate), typeof(AdsManager) };

    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Load(0);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
            Console.WriteLine(Screen());
        }
    }

    public static void Load(int scene)
    {
        Engine.builder = Scenes.Build;
        Application.LoadLevel(scene);
        Engine.Frame();
    }

    /// <summary>
    /// Runs one typed line: "wait S", "key Escape", or a button's method name with its int argument.
    /// </summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "wait")
        {
            for (int frames = (int)Math.Round(double.Parse(words[1]) / Time.fixedDeltaTime); frames > 0; frames--)
            {
                Engine.Frame();
            }
            return;
        }
        if (words[0] == "key")
        {
            Engine.Press(Enum.Parse<KeyCode>(words[1]));
            Engine.Frame();
            return;
        }
        var button = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(script => Scripts.Contains(script.GetType()))
            .Select(script => (script, method: script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance)))
            .FirstOrDefault(found => found.method != null);
        if (button.method == null)
        {
            Console.WriteLine("No script in this scene has a button named " + words[0]);
            return;
        }
        button.method.Invoke(button.script, button.method.GetParameters().Length == 1 ? new object[] { int.Parse(words[1]) } : null);
        Engine.Frame();
    }

    /// <summary>
    /// The loaded scene's index, then the active objects under its Canvas, depth first.
    /// </summary>
    public static string Screen() => "scene " + Application.loadedLevel + ":" + Shown(GameObject.Find("Canvas").transform);

    static string Shown(Transform parent) => string.Concat(Enumerable.Range(0, parent.childCount).Select(parent.GetChild)
        .Where(child => child.gameObject.activeSelf)
        .Select(child => " " + child.gameObject.name + Label(child) + Shown(child)));

    static string Label(Transform shown)
    {
        var text = shown.GetComponent<Text>();
        var image = shown.GetComponent<Image>();
        return text != null ? " \"" + text.text + "\"" : image != null ? " " + image.fillAmount.ToString("0.###") : "";
    }
}
