// Runs the program as a user does, on a data folder of its own, and reads what it prints.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class FastClickTests : IDisposable {
	string data = Directory.CreateTempSubdirectory().FullName;
	ProcessStartInfo program = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "FastClick.dll")) {
		RedirectStandardInput = true, RedirectStandardOutput = true
	};

	string Run(params string[] commands) {
		program.Environment["FASTCLICK_DATA"] = data;
		using(Process process = Process.Start(program)) {
			process.StandardInput.Write(string.Join("\n", commands) + "\n");
			process.StandardInput.Close();
			return process.StandardOutput.ReadToEnd();
		}
	}

	string Config() { return File.ReadAllText(Path.Combine(data, "FastClick.xml")); }

	public void Dispose() { Directory.Delete(data, true); }

	[Fact]
	public void StartShowsTheUserOfANewConfig() {
		Assert.Contains("User: " + Environment.UserName + " | Variation: 1-9", Run());
		Assert.Contains("<TimeLimit>300</TimeLimit>", Config());
	}

	[Fact]
	public void RunShowsTheGameReadyToStart() {
		Assert.Contains("Klicke auf Start | Start on | 5:00 | 0:00 |", Run("run"));
	}

	[Fact]
	public void SettingsAreSavedAndLoadedAgain() {
		Assert.Contains("1 Spielzeit: 5 Minuten", Run("settings", "set 1 7", "set 3 40", "ok"));
		Assert.Contains("<TimeLimit>420</TimeLimit>\n  <NextFieldHintDelay>40</NextFieldHintDelay>", Config());
		Assert.Contains("1 Spielzeit: 7 Minuten", Run("settings"));
	}

	[Fact]
	public void HighscoreShowsTheTableBestFirst() {
		File.WriteAllText(Path.Combine(data, "Highscore 1-9.txt"), "5\tAnna\n12\tBen\n");
		Assert.Contains("Highscore 1-9:\n1. 12 Ben\n2. 5 Anna\n", Run("highscore", "close"));
	}

	[Fact]
	public void HelpAndLogoOpenTheirAddresses() {
		Assert.True(File.Exists(Regex.Match(Run("help"), "Open URL: (.*)").Groups[1].Value));
		Assert.Contains("Open URL: http://lorromex.example", Run("logo"));
	}

	[Fact]
	public void FourHeaderClicksWithinTheSpanShowTheLogFile() {
		Assert.Contains("Log file", Run("header", "header", "header", "header"));
		Assert.DoesNotContain("Log file", Run("header", "wait 1", "header", "wait 1", "header", "wait 1", "header"));
	}

	[Fact]
	public void VariationIsStoredAndUsedByGameAndHighscore() {
		string output = Run("variation 1", "run", "start", "cancel", "highscore");
		Assert.Matches("Variation: A-I\n(.*\n)*.*Start off \\| 5:00 \\| 0:00 \\|( [A-I]){9}\n(.*\n)*Highscore A-I:", output);
		Assert.Contains("<Variation>1</Variation>", Config());
	}

	[Fact]
	public void EscQuits() {
		Assert.DoesNotContain("Start", Run("esc", "run"));
	}

	[Fact]
	public void FirstStartTourSkipsMissingControls() {
		program.Environment["FASTCLICK_OMIT"] = "ButtonHighscore";
		string output = Run("wait 26");
		Assert.Matches("Tooltip: Willkommen!\n(.*\n)*Tooltip at ButtonHelp: (.*\n)*Tooltip at ButtonSettings: (.*\n)*"
			+ "Tooltip at VariationSelection: (.*\n)*Tooltip at UserSelection: ", output);
		Assert.DoesNotContain("ButtonHighscore", output);
		Assert.DoesNotContain("Tooltip", Run("wait 6"));
	}

	[Fact]
	public void AMenuButtonEndsTheTour() {
		Assert.DoesNotContain("Tooltip at", Run("variation 0", "wait 6"));
	}

	[Fact]
	public void StartHidesTheTaskAndShowsTheNineSymbols() {
		string output = Run("run", "start", "wait 1", "cancel");
		Assert.Matches("Die Aufgabe: .*\n.*\nInfo box closed\n.*Start off \\| 5:00 \\| 0:00 \\| .*\n.* 4:59 \\| 0:01 \\|", output);
		string fields = Regex.Match(output, "Start off \\| 5:00 \\| 0:00 \\| (.*)").Groups[1].Value;
		Assert.Equal("1 2 3 4 5 6 7 8 9", string.Join(" ", fields.Split(' ').OrderBy(field => field)));
	}

	[Fact]
	public void CorrectAndWrongClicksShowOnTheirFields() {
		Assert.Matches(" 2!.*\n.* 1\\*", Run("run", "start", "click 2", "click 1", "cancel"));
	}

	[Fact]
	public void TheNextFieldPulsesAfterTheHintDelay() {
		string[] lines = Run("run", "start", "click 1", "wait 29.9", "wait 0.2", "click 2", "cancel").Split('\n');
		Assert.DoesNotContain("~", lines[^5]);
		Assert.Contains(" 2~", lines[^4]);
		Assert.Contains(" 2*", lines[^3]);
	}

	[Fact]
	public void RoundsAndResultsCountOnlyPlacedFields() {
		Run("settings", "set 1 2", "ok");
		string output = Run("run", "start", "click 2", "click 1", "click 2", "click 3", "click 4", "click 5", "click 6", "click 7",
			"click 8", "click 9", "click 1", "wait 2.2", "click 1", "wait 120", "highscore", "repeat", "cancel");
		Assert.Contains("Positive: Runde 1 geschafft!", output);
		Assert.Contains("Result: 10\nRichtige Klicks: 10\nFalsche Klicks: 1\nRunden: 1\n", output);
		Assert.Contains("Highscore 1-9:\n1. 10 " + Environment.UserName, output);
		Assert.Matches("Highscore(.*\n)+Klicke auf Start \\| Start off \\| 2:00 \\| 0:00", output);
	}

	[Fact]
	public void ResultSettingsAndMenu() {
		string output = Run("run", "start", "wait 300", "settings", "set 0 1", "set 1 3", "ok", "start", "wait 300", "menu");
		Assert.Contains("Click Start | Start on | 3:00 | 0:00", output);
		Assert.EndsWith("Variation: 1-9\n", output);
	}

	[Fact]
	public void CancelStopsTheClocks() {
		string output = Run("run", "start", "wait 1", "cancel", "run", "start", "wait 299.5", "cancel");
		Assert.Contains("User: ", output);
		Assert.DoesNotContain("Result", output);
	}

	[Fact]
	public void PauseStopsTheClocksUntilStart() {
		string output = Run("run", "start", "wait 2", "pause", "wait 5", "resume", "click 1", "start", "wait 1", "cancel");
		Assert.Contains("Klicke auf Start | Start on | 4:58 | 0:02 |", output);
		Assert.DoesNotContain("1*", output);
		Assert.Contains("Start off | 4:57 | 0:03 |", output);
	}

	[Fact]
	public void ADifferentFieldCountShowsTheErrorAndQuits() {
		program.Environment["FASTCLICK_FIELDS"] = "8";
		string output = Run("run", "start", "wait 1");
		Assert.Contains("Fehler: Die Anzahl der übergebenen Werte (9) stimmt nicht mit der Anzahl der anzuzeigenden Werte (8)", output);
		Assert.DoesNotContain("4:59", output);
	}
}
