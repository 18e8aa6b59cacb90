using System;
using UnityEngine;

/// <summary>
/// The engine's part: loads the race scene for map N, then reads a line at a time. A number runs that
/// many frames; "Load N" loads the race on map N, as the menu does after a race; "Name Method [arg]"
/// calls that public method on the scene object Name, or on GameMgr. After each line it prints the
/// views on screen.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int map = 0;
        if (args.Length > 0 && !IsMap(args[0], out map))
        {
            Console.WriteLine(Maps);
            return;
        }
        RaceScene.Load(map);
        Console.WriteLine("Map " + map + ": " + MapManager.Instance.currentMap.gameMode);
        Console.WriteLine(RaceScene.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string arg = words.Length > 2 ? words[2] : null;
            if (int.TryParse(words[0], out int frames))
            {
                for (int i = 0; i < frames; i++) Engine.Frame();
            }
            else if (words.Length < 2)
            {
                Console.WriteLine("A number of frames, or: Name Method [arg]");
                continue;
            }
            else if (words[0] == "Load")
            {
                if (!IsMap(words[1], out map))
                {
                    Console.WriteLine(Maps);
                    continue;
                }
                RaceScene.Load(map);
            }
            else if (words[0] == "GameMgr")
            {
                if (!Engine.Call(GameMgr.Instance, words[1], arg)) Console.WriteLine("GameMgr has no " + words[1]);
            }
            else if (GameObject.Find(words[0]) == null)
            {
                Console.WriteLine("No object " + words[0] + " on screen");
            }
            else
            {
                GameObject.Find(words[0]).SendMessage(words[1], arg);
            }
            Console.WriteLine("> " + line);
            Console.WriteLine(RaceScene.Screen());
        }
    }

    static string Maps => "There are maps 0 to " + (MapManager.Instance.mapList.Count - 1);

    static bool IsMap(string text, out int map) => int.TryParse(text, out map) && map >= 0 && map < MapManager.Instance.mapList.Count;
}
