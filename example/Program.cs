// The start: plays Unity's part for the game's scripts. It registers the scenes, loads the first
// one and reads commands from standard input: what a button or an animation event calls, the
// passing of time, the player's keys, the device's screen and a look at the scene.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Execute(line);
        }
    }

    /// <summary>
    /// Loads "Loading", whose LoadingScreenController moves on to "Main", and runs the frames that
    /// takes.
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        PlayerLoop.LoadScene("Loading");
        PlayerLoop.Run(0.1f);
    }

    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return;
            case "wait" when words.Length == 2:
                PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "press" when words.Length == 2:
                PlayerLoop.Press(words[1]);
                PlayerLoop.Frame();
                return;
            case "screen" when words.Length == 3:
                Screen.dpi = float.Parse(words[1], CultureInfo.InvariantCulture);
                Display.main.renderingHeight = int.Parse(words[2]);
                return;
            case "show":
                Console.Write(PlayerLoop.View());
                return;
        }
        if (words.Length < 2)
        {
            Console.WriteLine("Unknown command: " + line);
            return;
        }
        GameObject target = PlayerLoop.Find(words[0]);
        if (target == null || !target.activeInHierarchy)
        {
            Console.WriteLine("No active object named " + words[0]);
            return;
        }
        string[] args = words.Skip(2).ToArray();
        foreach (Component component in target.GetComponents<Component>())
        {
            MethodInfo method = PlayerLoop.FindMethod(component.GetType(), words[1], p => p.Sum(Words) == args.Length);
            if (method != null)
            {
                Call(component, method, args);
                return;
            }
        }
        Console.WriteLine("No method " + words[1] + " with " + args.Length + " argument(s) on " + words[0]);
    }

    static int Words(ParameterInfo parameter) => parameter.ParameterType == typeof(AnimationEvent) ? 2 : 1;

    /// <summary>
    /// Converts the words to the parameters' types, as a button's onClick or an animation event
    /// passes them, and calls the method; what it throws is logged, as Unity does.
    /// </summary>
    static void Call(Component component, MethodInfo method, string[] args)
    {
        int next = 0;
        try
        {
            object[] values = method.GetParameters().Select(p => Convert(p.ParameterType, args, ref next)).ToArray();
            method.Invoke(component, values);
        }
        catch (Exception e)
        {
            Exception error = (e as TargetInvocationException)?.InnerException ?? e;
            Debug.LogError(error.GetType().Name + ": " + error.Message);
        }
    }

    static object Convert(Type type, string[] args, ref int next)
    {
        string word = args[next++];
        if (type == typeof(AnimationEvent))
        {
            return new AnimationEvent { stringParameter = word, floatParameter = float.Parse(args[next++], CultureInfo.InvariantCulture) };
        }
        return type.IsEnum ? Enum.Parse(type, word) : System.Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }
}
