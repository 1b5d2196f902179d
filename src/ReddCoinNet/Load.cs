/*
 * Reads key=value lines from the file at ConfigLocation into static connection settings that
 * RPC.backupwallet uses, so FileData must run before any RPC call.
 */
using System;
using System.IO;

namespace ReddCoinNet {
	public class Load {
		public static string ConfigLocation;
		internal static string rpcuser, rpcpassword, rpcconnect, rpcport;

		public static bool FileData() {
			try {
			using (StreamReader sr = new StreamReader(ConfigLocation)) {
				while (true) {
					var line = sr.ReadLine();
					if (line == null)
						break;
					var values = line.Split('=');
					// Keys ignore case, unknown keys are skipped, and a repeated key keeps its
					// last value.
					switch (values[0].ToLower()) {
						case "rpcuser":
							rpcuser = values[1];
							break;
						case "rpcpassword":
							rpcpassword = values[1];
							break;
						case "rpcconnect":
							rpcconnect = values[1];
							break;
						case "rpcport":
							rpcport = values[1];
							break;
					}
				}
			}
			} catch (Exception ex) {
				// On failure, fields read before the error keep their values.
				Errors.errors = Errors.errors + ex.ToString();
				return false;
			}
			return true;
		}
	}
}
