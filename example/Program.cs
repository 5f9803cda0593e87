/*
 * Drives the game from text commands: it registers scene 0's builder, loads the scene, then reads
 * standard input line by line, running each non-blank command and printing a status line after it.
 * Run picks the action by the first word. "wait" runs frames through Host.Run, "robot" sets the
 * Robot's x, and "pause" or "resume" broadcast OnApplicationPause. "press", "touch" and "show"
 * first look up an active object by name. Press finds and calls a method by reflection, and Status
 * reads the camera, Robot and canvas texts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the scene, loads it, and runs the commands read from standard input,
/// printing the status line after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The builder must be registered before LoadScene(0) looks it up by index.
        Host.RegisterScene(0, SceneBuilder.Build);
        Host.LoadScene(0);
        // One status is printed before any command, so there is always one status line more than
        // commands run.
        Console.WriteLine(Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Blank lines print no status, and skipping them keeps words[0] below from being out
            // of range.
            if (line.Trim().Length == 0) continue;
            Run(line, Console.Out);
            Console.WriteLine(Status());
        }
    }

    /// <summary>
    /// One command: wait, press, robot, touch, pause, resume or show.
    /// </summary>
    public static void Run(string line, TextWriter output)
    {
        // RemoveEmptyEntries lets repeated spaces separate words, so "press  Menu  Play" still
        // gives three words.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "wait":
                // For example, "wait 0.5" runs round(0.5 / (1/60)) = 30 frames of 1/60 s each.
                Host.Run(float.Parse(words[1]));
                return;
            case "robot":
                Transform robot = GameObject.Find("Robot").transform;
                // Only x changes; y and z are kept.
                robot.position = new Vector3(float.Parse(words[1]), robot.position.y, robot.position.z);
                return;
            case "pause":
            case "resume":
                // True for pause, false for resume.
                Host.Broadcast("OnApplicationPause", words[0] == "pause");
                return;
            case "press":
            case "touch":
            case "show":
                break;
            default:
                output.WriteLine("unknown command " + words[0]);
                return;
        }
        // Without a name, or when Find returns nothing, the message shows the word or "named".
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        if (target == null)
        {
            output.WriteLine("no active object " + (words.Length > 1 ? words[1] : "named"));
            return;
        }
        switch (words[0])
        {
            case "press":
                // The method name is the third word, and an optional fourth word is its argument.
                Press(target, words[2], words.Length > 3 ? words[3] : null, output);
                break;
            case "touch":
                GameObject robot = GameObject.Find("Robot");
                // The Robot is sent as the other object in both the trigger and the collision
                // message, so whichever handler the target has gets called.
                target.SendMessage("OnTriggerEnter2D", robot.GetComponent<Collider2D>());
                target.SendMessage("OnCollisionEnter2D", new Collision2D(robot));
                break;
            case "show":
                foreach (Text text in target.GetComponentsInChildren<Text>())
                {
                    output.WriteLine("  " + text.name + ": " + text.text);
                }
                // Only direct children that are active themselves are listed.
                output.WriteLine("  active: " + string.Join(", ", target.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name)));
                break;
        }
    }

    /// <summary>
    /// A click: calls the public method on the object's component that has it, with the argument
    /// as int, float, bool or text; without one, a single optional parameter takes its default.
    /// </summary>
    static void Press(GameObject target, string methodName, string argument, TextWriter output)
    {
        foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
        {
            // With an argument, the method needs exactly one parameter. Without one, every
            // parameter must be optional, which a parameterless method also satisfies.
            MethodInfo method = behaviour.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1
                && (argument == null ? m.GetParameters().All(p => p.IsOptional) : m.GetParameters().Length == 1));
            if (method == null) continue;
            ParameterInfo[] parameters = method.GetParameters();
            // For example, "3" for an int parameter becomes 3 through Convert.ChangeType.
            object[] arguments = parameters.Length == 0 ? null
                : new[] { argument == null ? parameters[0].DefaultValue : Convert.ChangeType(argument, parameters[0].ParameterType) };
            try
            {
                method.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown inside the method is printed and the command loop goes on.
                output.WriteLine(e.InnerException);
            }
            // Only the first behaviour with a matching method is called.
            return;
        }
        output.WriteLine("no method " + methodName + " on " + target.name);
    }

    /// <summary>
    /// Time, camera x and size, robot x, the active panels, the energy text and the stage number.
    /// </summary>
    public static string Status()
    {
        Camera camera = Camera.main;
        GameObject canvas = GameObject.Find("Canvas");
        // A panel is a direct, active child of the canvas that has an Animator.
        string panels = string.Join(" ", canvas.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf && t.GetComponent<Animator>() != null).Select(t => t.name));
        return string.Format("t={0:F2} camera x={1:F2} size={2:F2} robot x={3:F2} panels=[{4}] energy={5} stage={6}",
            Time.time, camera.transform.position.x, camera.orthographicSize, GameObject.Find("Robot").transform.position.x, panels,
            GameObject.Find("Canvas/EnergyBar/EnergyText").GetComponent<Text>().text, GameObject.Find("Canvas/LevelNumber/LevelNumberText").GetComponent<Text>().text);
    }
}
