// Stand-in for the Reddcoin wallet daemon, on loopback only: serves backupwallet by copying WALLETFILE.
// Start: dotnet run stubs/reddcoind.cs -- PORT USER PASSWORD WALLETFILE
#:property PublishAot=false
using System.Net;
using System.Text;
using System.Text.Json;

var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
listener.Start();
var auth = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(args[1] + ":" + args[2]));
while (true) {
	var context = listener.GetContext();
	var response = context.Response;
	if (context.Request.Headers["Authorization"] != auth) {
		response.StatusCode = 401;
		response.Close();
		continue;
	}
	var call = JsonDocument.Parse(context.Request.InputStream).RootElement;
	object? error = null;
	try {
		if (call.GetProperty("method").GetString() != "backupwallet")
			throw new Exception("Method not found");
		File.Copy(args[3], call.GetProperty("params")[0].GetString()!, true);
	} catch (Exception ex) {
		response.StatusCode = 500;
		error = new { code = -1, message = ex.Message };
	}
	response.Close(JsonSerializer.SerializeToUtf8Bytes(new { result = (object?)null, error, id = call.GetProperty("id") }), false);
}
