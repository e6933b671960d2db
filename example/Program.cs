using System;
using System.Reflection;
using UnityEngine;

// The start: does the scene's and the engine's part. Each line of standard input is "Escape" for the
// Back key, or the name of a public Menu_Manager method with an optional true or false, called as a
// UI button calls it. Arguments name Inspector switches to turn on: unlock_All_levels, deletePrefs.
MenuScene scene = new MenuScene(args);
bool quit = false;
Application.quitting += () => quit = true;
Engine.Run();
Console.WriteLine(scene.Status());

string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    if (words[0] == "Escape")
    {
        Engine.Press(KeyCode.Escape);
    }
    else
    {
        MethodInfo button = typeof(Menu_Manager).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (button == null)
        {
            Console.WriteLine("No button named " + words[0]);
            continue;
        }
        button.Invoke(scene.manager, button.GetParameters().Length == 0 ? null : new object[] { words.Length > 1 && bool.Parse(words[1]) });
    }
    Engine.Run();
    Console.WriteLine(scene.Status());
}
