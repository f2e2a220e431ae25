using System;
using System.Reflection;
using UnityEngine.UI;

// Plays the engine's part: creates the component, fills its fields as the scene does, and starts it.
public class Program
{
    public static void Main(string[] args)
    {
        storage component = new storage();
        component.largetext = new Text();
        component.calcSystemNumber = args.Length > 0 ? args[0] : "";
        typeof(storage).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(component, null);
        Console.WriteLine(component.largetext.text);
    }
}
