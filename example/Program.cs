using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the scene as Unity would load it, runs a few seconds of frames and prints
/// what the screen shows. `--login NAME PASSWORD` saves a NORMAL login in PlayerPrefs first, as
/// an earlier session would have, so the game logs in on its own.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		int at = Array.IndexOf(args, "--login");
		GameScene.Start(() =>
		{
			if (at >= 0 && args.Length > at + 2)
			{
				PlayerPrefs.SetString("LastLogin", "NORMAL");
				PlayerPrefs.SetString("Username", args[at + 1]);
				PlayerPrefs.SetString("Password", args[at + 2]);
			}
		});
		Console.WriteLine("MainApplication awake: " + (MainApplication.getInst() != null) + ", frame rate " + Application.targetFrameRate
			+ ", chat defaults: " + Config.chatTexts.Count + " texts, " + Config.chatEmotions.Count + " emotions");
		Engine.Run(3f);
		Console.WriteLine("MainApplication started: run in background " + Application.runInBackground + "; prefabs GameItem "
			+ (ResourceControllers.prefabGameItem != null) + ", LineBoardItem " + (ResourceControllers.prefabBoardItem != null)
			+ ", GMiniInBoard " + (ResourceControllers.prefabGMiniInBoard != null));
		Console.WriteLine(GameScene.Describe());
		Console.WriteLine("Game server received " + GameScene.Server.Received.Count + " operation(s)");
		foreach (var op in GameScene.Server.Received)
			Console.WriteLine("  operation " + op.Key + ": " + string.Join(", ", op.Value.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value)));
	}
}
