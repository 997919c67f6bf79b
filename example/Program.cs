// The game's start: does the engine's part. Builds the scene, then reads typed commands, one a
// line, each held for N frames at 60 frames a second, and prints a status line after each.
using System;
using UnityEngine;

Scene scene = new Scene();
for (string line; (line = Console.ReadLine()) != null;)
{
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    int n = 0;
    float x = 0, y = 0;
    bool ok = w.Length == 2 && (w[0] == "wait" || w[0] == "left" || w[0] == "right") && int.TryParse(w[1], out n)
        || w.Length == 4 && w[0] == "tap" && float.TryParse(w[1], out x) && float.TryParse(w[2], out y) && int.TryParse(w[3], out n);
    if (!ok)
    {
        Console.WriteLine("usage: wait N | left N | right N | tap X Y N  (N frames at 60 a second; X, Y from the bottom-left of 800x600)");
        continue;
    }
    scene.Run(n, w[0] == "left" ? KeyCode.LeftArrow : w[0] == "right" ? KeyCode.RightArrow : KeyCode.None, w[0] == "tap", x, y);
    Console.WriteLine(scene.Status());
}
