// Stand-in for the game's own leaderboard server, which can't be had here: an HTTP endpoint on
// 127.0.0.1 taking the game's form POSTs (Mode Save or List, Game, Version, Table, NumRows; for Save
// also Name, CustomData, Points). It keeps every table's scores (in memory, or in a JSON file given on
// the command line) and answers both modes with the table's best NumRows rows ranked by points:
// [{"Name":..., "Extra": the custom data as a JSON string, "Rank": 1, "Points": "1200"}, ...]. In the
// answer to a Save the row just saved has "Selected":"Selected" in its Extra.
// Usage: dotnet run --project stubs/LeaderboardServer -- PORT [FILE]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

public class LeaderboardServer
{
	public class Row
	{
		public string Name { get; set; }
		public string CustomData { get; set; }
		public int Points { get; set; }
	}

	readonly HttpListener _listener = new HttpListener();
	readonly string _file;
	readonly Dictionary<string, List<Row>> _tables;

	public LeaderboardServer(int port, string file)
	{
		_file = file;
		_tables = file != null && File.Exists(file)
			? JsonSerializer.Deserialize<Dictionary<string, List<Row>>>(File.ReadAllText(file))
			: new Dictionary<string, List<Row>>();
		_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
	}

	static int Main(string[] args)
	{
		if (args.Length < 1)
		{
			Console.Error.WriteLine("usage: LeaderboardServer PORT [FILE]");
			return 2;
		}
		LeaderboardServer server = new LeaderboardServer(int.Parse(args[0]), args.Length > 1 ? args[1] : null);
		server.Start();
		Console.WriteLine("leaderboard server on http://127.0.0.1:" + args[0] + "/");
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}

	public void Start()
	{
		_listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	void Serve()
	{
		while (_listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = _listener.GetContext();
			}
			catch (HttpListenerException)
			{
				return;
			}
			catch (ObjectDisposedException)
			{
				return;
			}
			int status = 200;
			string body;
			try
			{
				using (StreamReader reader = new StreamReader(context.Request.InputStream))
					body = Answer(ParseForm(reader.ReadToEnd()));
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is JsonException || e is KeyNotFoundException)
			{
				status = 400;
				body = e.Message;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	static Dictionary<string, string> ParseForm(string body)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			int eq = pair.IndexOf('=');
			string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
			form[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
		}
		return form;
	}

	string Answer(Dictionary<string, string> form)
	{
		string key = form["Game"] + "|" + form["Version"] + "|" + form["Table"];
		int numRows = int.Parse(form["NumRows"]);
		Row saved = null;
		lock (_tables)
		{
			List<Row> rows;
			if (!_tables.TryGetValue(key, out rows))
				rows = new List<Row>();
			if (form["Mode"] == "Save")
			{
				JsonNode.Parse(form["CustomData"]).AsObject();
				saved = new Row { Name = form["Name"], CustomData = form["CustomData"], Points = int.Parse(form["Points"]) };
				rows.Add(saved);
				_tables[key] = rows;
				if (_file != null)
					File.WriteAllText(_file, JsonSerializer.Serialize(_tables));
			}
			else if (form["Mode"] != "List")
				throw new ArgumentException("unknown Mode " + form["Mode"]);
			// Equal points keep the order they were saved in.
			List<Row> best = rows.OrderByDescending(r => r.Points).Take(numRows).ToList();
			JsonArray answer = new JsonArray();
			for (int i = 0; i < best.Count; i++)
			{
				JsonObject extra = JsonNode.Parse(best[i].CustomData).AsObject();
				if (best[i] == saved)
					extra["Selected"] = "Selected";
				answer.Add(new JsonObject
				{
					["Name"] = best[i].Name,
					["Extra"] = extra.ToJsonString(),
					["Rank"] = i + 1,
					["Points"] = best[i].Points.ToString()
				});
			}
			return answer.ToJsonString();
		}
	}
}
