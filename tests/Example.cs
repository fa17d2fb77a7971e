using System;
using System.Diagnostics;
using System.Text;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Runs the example, the program's start, on a scene with commands typed at its standard input.</summary>
static class Example {
	public static string Run (string scene, params string[] commands) {
		var start = new ProcessStartInfo ("dotnet", "example.dll " + scene) {
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			StandardInputEncoding = new UTF8Encoding (false),
			StandardOutputEncoding = Encoding.UTF8,
			WorkingDirectory = AppContext.BaseDirectory,
		};
		using (Process process = Process.Start (start)) {
			process.StandardInput.Write (string.Join ("\n", commands) + "\n");
			process.StandardInput.Close ();
			string output = process.StandardOutput.ReadToEnd ();
			process.WaitForExit ();
			Assert.DoesNotContain ("error:", output);
			return output;
		}
	}

	/// <summary>What each "screen" command printed, in order.</summary>
	public static string[] Screens (string output) {
		string[] parts = output.Split ("> screen\n");
		for (int i = 1; i < parts.Length; i++) {
			parts [i] = parts [i].Split ("\n> ") [0];
		}
		return parts [1..];
	}
}
