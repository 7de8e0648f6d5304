/*
 * Tests the built program end to end through its command interface. Each test starts Metro.dll in
 * a child process, writes the whole command script to its standard input and closes it, then cuts
 * the standard output at every "metro (" status prefix. The assertions look for log lines, status
 * text and screen lines in particular blocks. Because of this, the number of commands before a
 * check decides which block it has to read.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// Each test types commands to the program in a process of its own. Output block k: the state and
// screen after command k, then what command k+1 printed.
public class MetroTests
{
	// The platform train arrives, the doors open and close, then the station scene comes on.
	const string PlatformCycle = "wait 6\ntap 100 80\nwait 5.1\ntap 100 80\nwait 2.1\n";
	// The metro stops at the station, then the platform scene comes round again.
	const string FullCycle = PlatformCycle + "wait 6\nwait 5.1\nwait 2.1\n";
	
	static string[] Run(string input)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Metro.dll"));
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		Process process = Process.Start(start);
		process.StandardInput.Write(input);
		// Closing stdin ends the program's ReadLine loop; without this, the child never exits and
		// ReadToEnd blocks.
		process.StandardInput.Close();
		// Reading all output before WaitForExit keeps a full output pipe from stalling the child.
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return output.Split("metro (");
	}
	
	[Fact]
	public void PlayerArrivalOpensAndClosesTheDoorsThenChangesScene()
	{
		string[] blocks = Run(PlatformCycle);
		// Block 0 is everything printed before the first status line: start-up plus the first wait
		// 6.
		Assert.Contains("sound metroarrive\nsound signal_arrive", blocks[0]);
		Assert.Contains("train (-5.0, 0.0, 0.0)", blocks[1]);
		Assert.Contains("open_door \nplatform plays open_doors\nman queues move\nwoman queues move", blocks[1]);
		Assert.Contains("close_door \nplatform plays close_doors", blocks[3]);
		Assert.DoesNotContain("button (32", blocks[5]);
		Assert.StartsWith("0.0, 0.0, 1.0)", blocks[5]);
	}
	
	[Fact]
	public void DoorTapBeforeArrivalOrWhileOpenUnderFiveSecondsDoesNothing()
	{
		// Five commands give six blocks. Block 2 holds what the tap after wait 6 printed. Blocks 4
		// and 5 cover the tap made only 2 s after opening, which must not close the doors.
		string[] blocks = Run("tap 100 80\nwait 6\ntap 100 80\nwait 2\ntap 100 80\n");
		Assert.DoesNotContain("open_doors", blocks[0]);
		Assert.DoesNotContain("button (32", blocks[1]);
		Assert.Contains("platform plays open_doors", blocks[2]);
		Assert.DoesNotContain("button (32", blocks[4]);
		Assert.DoesNotContain("close_doors", blocks[4] + blocks[5]);
	}
	
	[Fact]
	public void MetroStopsAtTheStationThenDrivesOnAndThePlatformStartsAnew()
	{
		string[] blocks = Run(FullCycle);
		Assert.Contains("metro plays open_left", blocks[5]);
		Assert.StartsWith("0.0, 0.0, 10.0)", blocks[6]);
		Assert.Contains("metro plays close_left", blocks[6]);
		Assert.StartsWith("0.0, 0.0, 7.8)", blocks[8]);
		Assert.Contains("reload\nman plays init\nwoman plays init", blocks[7]);
		Assert.Contains("train (-10.2, 0.0, 0.0)", blocks[8]);
	}
	
	[Fact]
	public void ThrottleBoostAndBrakeDriveTheMetro()
	{
		string[] blocks = Run("tap 150 252\nwait 4\ntap 150 180\nwait 4\ntap 150 180\ntap 1100 252\nwait 1\n");
		Assert.Contains("29 km/h", blocks[2]);
		Assert.Contains("sound nabiraet skorost", blocks[2]);
		// Boost doubles the top speed.
		Assert.Contains("58 km/h", blocks[4]);
		Assert.Contains("boostEnabled", blocks[4]);
		Assert.Contains("boostDisabled", blocks[6]);
		Assert.Contains("19 km/h", blocks[7]);
	}
	
	[Fact]
	public void MetroPastTheLastNavPointHeadsForTheFirstAgain()
	{
		string[] blocks = Run("tap 150 252\nwait 12\n");
		Assert.StartsWith("0.4, 0.0, 11.9)", blocks[2]);
	}
	
	[Fact]
	public void LoadingALevelShowsTheInterstitialButNotOnTheMenu()
	{
		// Block 0 holds what load menu printed and block 2 what load city printed; block 4 is the
		// screen after the final one-step wait.
		string[] blocks = Run("load menu\nwait 0.02\nload city\nwait 0.02\n");
		Assert.DoesNotContain("showInterstitial", blocks[0]);
		Assert.Contains("com.am.events.Event.showInterstitial()", blocks[2]);
		Assert.Contains("label (0,0,1280,720) Success!", blocks[4]);
	}
	
	[Fact]
	public void NeedleEasesFrom270To360()
	{
		// Block 1 follows one step, and block 2 follows a further 150 steps.
		string[] blocks = Run("wait 0.02\nwait 3\n");
		Assert.Contains("needle 270.4", blocks[1]);
		Assert.Contains("needle 360.0", blocks[2]);
	}
}
