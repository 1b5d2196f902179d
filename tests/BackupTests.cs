/*
 * Runs the ReddCoinNet program's entry point against a generated config and checks its console
 * output and any backup files it leaves.
 */
using System;
using System.IO;
using Xunit;

public class BackupTests {
	static string Run(string lastConfigLine) {
		var main = typeof(ReddCoinNet.Load).Assembly.EntryPoint;
		// Four fixed RPC lines target loopback port 45443, and the caller supplies the final line.
		File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "config.conf"), "rpcuser=u\nrpcpassword=p\nrpcconnect=127.0.0.1\nrpcport=45443\n" + lastConfigLine);
		var output = new StringWriter();
		Console.SetOut(output);
		main.Invoke(null, new object[] { new string[0] });
		return output.ToString();
	}

	[Fact]
	public void BacksUpTheWalletIntoEachSaveLocation() {
		var folders = new[] { Directory.CreateTempSubdirectory().FullName, Directory.CreateTempSubdirectory().FullName };
		// Two folders joined by ';' in one savelocation value must each receive exactly one
		// backup_*.bak equal to the WALLET file.
		Assert.Contains("\"error\":null", Run("savelocation=" + string.Join(";", folders)));
		foreach (var folder in folders)
			Assert.Equal(File.ReadAllBytes(Environment.GetEnvironmentVariable("WALLET")), File.ReadAllBytes(Assert.Single(Directory.GetFiles(folder, "backup_*.bak"))));
	}

	[Fact]
	public void EmptySaveLocationWritesNothing() {
		// An empty value and an absent key must both count as no save location.
		foreach (var line in new[] { "savelocation=", "" }) {
			var output = Run(line);
			Assert.Contains("No Save location specified", output);
			Assert.DoesNotContain("Saving", output);
		}
	}
}
