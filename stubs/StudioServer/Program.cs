// Stand-in for the studio's ad-config server: a small console program on loopback that answers
// /gamedata/<Account>.php?ID=<game> with that game's five placement codes, read from gamedata.txt
// beside it on each request, and 404 for an account or game that the file does not hold.
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

public static class StudioServer
{
	public static void Main(string[] args)
	{
		Build(args).Run();
	}

	// Listens where --urls says, http://127.0.0.1:8765 without it.
	public static WebApplication Build(string[] args)
	{
		WebApplication app = WebApplication.Create(args);
		if (app.Configuration["urls"] == null)
			app.Urls.Add("http://127.0.0.1:8765");
		string data = Path.Combine(AppContext.BaseDirectory, "gamedata.txt");
		app.MapGet("/gamedata/{account}.php", (string account, string ID) =>
		{
			string[] game = File.ReadLines(data).Select(line => line.Split(' ')).FirstOrDefault(f => f.Length == 3 && f[0] == account && f[1] == ID);
			return game == null ? Results.NotFound() : Results.Text(game[2]);
		});
		return app;
	}
}
