/*
 * Reads a save location from config.conf beside the executable and asks RPC.backupwallet to write
 * a backup named with the current Unix time into each listed directory, printing each result.
 */
using System;
using System.IO;
using System.Reflection;
using ReddCoinNet;

namespace AutoBackupWallet {
	class Program {
		
		
		static void Main(string[] args) {
			try {
				// Whole seconds since 1970-01-01 UTC, so 1,700,000,000 gives
				// backup_1700000000.bak.
				var epoch = (int)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
				var filename = "backup_" + epoch + ".bak";

				// saveloc reads this path, so it must be set before that call.
				Load.ConfigLocation = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "config.conf");

				if (Load.FileData()) {
					var saveLocation = saveloc();
					if (saveLocation != null){
						// Semicolons separate directories, so "C:\a;D:\b" gets two backups with
						// the same file name.
						if (saveLocation.Contains(";")) {
							foreach (var save_loc in saveLocation.Split(';')) {
								Console.WriteLine("Saving Backup to " + Path.Combine(save_loc, filename));
								Console.WriteLine(RPC.backupwallet(Path.Combine(save_loc, filename)));
							}
						} else {
							Console.WriteLine("Saving Backup to " + Path.Combine(saveLocation, filename));
							Console.WriteLine(RPC.backupwallet(Path.Combine(saveLocation, filename)));
						}
					} else {
						Console.WriteLine("Backup Cannot be created.  No Save location specified.");
					}
				} else {
					Console.WriteLine("Fail");
					Console.ReadKey();
				}
			} catch (Exception ex) {
				Console.WriteLine(ex.ToString());
				Console.ReadKey();
			}
		}
		
		/// <summary>
		/// Every line is scanned and the last savelocation entry wins, so an empty one yields null.
		/// </summary>
		private static string saveloc() {
			string Saveloc = null;
			try {
			using (StreamReader sr = new StreamReader(Load.ConfigLocation)) {
				while (true) {
					var line = sr.ReadLine();
					if (line == null)
						break;
					
					// A value containing '=' keeps only the text before its first '='.
					var values = line.Split('=');
					var key = values[0].ToLower();
					switch (key) {
						case "savelocation":
							if (values[1] != "") {
								Saveloc = values[1];
							} else {
								Console.WriteLine("Please enter your save location in the configuration file.");
								Errors.errors = Errors.errors + "Please enter your save location in the configuration file.";
								Saveloc = null;
							}
							break;
					}
				}
			}
			} catch (Exception ex) {
				// Any read error makes the result null, which Main reports as no save location.
				Errors.errors = Errors.errors + ex.ToString();
				Console.WriteLine(ex.ToString());
				Console.ReadKey();
				Saveloc = null;
			}
			return Saveloc;
		}
	}
}
