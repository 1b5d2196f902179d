/*
 * Sends one blocking JSON-RPC backupwallet call to the daemon at the host and port Load read,
 * authenticating with the loaded user and password.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;

namespace ReddCoinNet {
	public class RPC {
		public static string backupwallet(string destination) {
			var request = new HttpRequestMessage(HttpMethod.Post, "http://" + Load.rpcconnect + ":" + Load.rpcport + "/");
			request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(Load.rpcuser + ":" + Load.rpcpassword)));
			// @params serializes as "params"; the id is always 1.
			request.Content = new StringContent(JsonSerializer.Serialize(new { method = "backupwallet", @params = new[] { destination }, id = 1 }));
			var response = new HttpClient().Send(request);
			var reply = response.Content.ReadAsStringAsync().Result;
			// An error status returns the reason phrase plus body, so callers get text rather than
			// an exception for it.
			return response.IsSuccessStatusCode ? reply : response.ReasonPhrase + " " + reply;
		}
	}
}
