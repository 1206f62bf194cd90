using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game afresh through the example program, as a user does, with nothing saved.
public abstract class StartedGame {
	protected readonly StringWriter output = new StringWriter();

	protected StartedGame() {
		File.Delete("PlayerPrefs.txt");
		Application.isEditor = false;
		Console.SetOut(output);
		Program.Start();
	}

	// What the commands print.
	protected string Run(params string[] commands) {
		output.GetStringBuilder().Clear();
		foreach (string command in commands) {
			Program.Command(command);
		}
		return output.ToString();
	}

	protected static GamelogicController Logic {
		get { return GameController.Instance.Logic(); }
	}
}
