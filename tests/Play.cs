/*
 * Starts the built game as a separate dotnet process on a given data folder, writes the commands
 * to its input one per line followed by quit, and returns everything printed, standard error after
 * standard output.
 */
using System;
using System.Diagnostics;
using System.IO;

// Runs the start as a player would: a process fed typed commands, its printed screen read back.
public static class Play
{
	public static string NewData() { string d = Path.Combine(Path.GetTempPath(), "adventure-test-" + Guid.NewGuid().ToString("N")); Directory.CreateDirectory(d); return d; }

	public static string Run(string data, string commands, string options = "")
	{
		string dll = Path.Combine(AppContext.BaseDirectory, "Example.dll");
		var psi = new ProcessStartInfo("dotnet", $"exec \"{dll}\" --data \"{data}\" {options}")
		{ RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
		using Process p = Process.Start(psi);
		// Standard error is read asynchronously so a full error pipe cannot stall the process
		// while standard output is read to its end.
		var err = p.StandardError.ReadToEndAsync();
		p.StandardInput.Write(commands.Replace(";", "\n") + "\nquit\n");
		p.StandardInput.Close();
		string output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		return output + err.Result;
	}
}
