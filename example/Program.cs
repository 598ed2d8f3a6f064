using System;
using System.Globalization;

// Does the engine's part: builds the scene, runs frames, and turns each typed line into a tap.
GameScene scene = GameScene.Build();
scene.Wait(0);
Console.WriteLine(scene.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    Console.WriteLine("> " + string.Join(" ", words));
    float seconds;
    if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        scene.Wait(seconds);
    else if (words.Length > 1 || !scene.Tap(words[0]))
    {
        Console.WriteLine("no button \"" + string.Join(" ", words) + "\" on this screen; the commands are " + GameScene.Commands);
        continue;
    }
    Console.WriteLine(scene.Screen());
}
