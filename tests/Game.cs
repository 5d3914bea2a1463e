// Drives the example's scenes on the stand-in engine as a player would: typed commands, then what
// was printed, the screen, the player log and the prefs. The engine is one static world, so the
// tests run one at a time, each from fresh prefs.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	// The studio server stand-in's address, which http_proxy points the game at; it runs only
	// while a test starts it.
	public static readonly string ServerUrl;
	static StringWriter printed;
	public static StringWriter Log;

	static Game()
	{
		Scenes.Register();
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		ServerUrl = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		Environment.SetEnvironmentVariable("http_proxy", ServerUrl);
	}

	public static string NewPrefs()
	{
		return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
	}

	static void Capture()
	{
		printed = new StringWriter();
		Log = new StringWriter();
		Console.SetOut(printed);
		Console.SetError(Log);
	}

	// The console player's whole run, from its start at the main menu to quit or the end of input.
	public static string Run(string prefs, params string[] commands)
	{
		Capture();
		Player.Run(new StringReader(string.Join("\n", commands)), prefs, 1);
		return Printed();
	}

	// A fresh start at the main menu.
	public static void Menu()
	{
		Capture();
		Player.Start(NewPrefs(), 1);
	}

	public static void Level1()
	{
		Menu();
		Do("click play");
	}

	public static void Level2()
	{
		Level1();
		Do("move Player 60 0 0", "wait 0.1", "click next level");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Player.Command(command);
	}

	// What was printed since the last call.
	public static string Printed()
	{
		string text = printed.ToString();
		printed.GetStringBuilder().Clear();
		return text;
	}

	public static string Screen()
	{
		Printed();
		Do("screen");
		return Printed();
	}
}
