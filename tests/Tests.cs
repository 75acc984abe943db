/*
 * xUnit tests that drive the example through Example.Play and Run and check the HUD line, the
 * scene name and console output. The constructor reloads the main menu before each test because
 * scene objects live in static lists that every test shares.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Tests
{
	public Tests() => Example.Start();

	/// <summary>
	/// Plays each word in turn, 10 frames apiece, and keeps only the last result.
	/// </summary>
	static string Say(params string[] words) => words.Select(Example.Play).ToArray()[^1];

	[Fact]
	public void PickupsShowOnTheHud()
	{
		Assert.Contains("Health: 100 |", Say("Level", "Health"));
		Object.FindObjectOfType<Ellelor>().transform.position = new Vector3(1, 2, 3);
		// From 100, one Explosion is expected to leave 60 and a bar scale of 0.6, and the next
		// Health pickup then gives 85.
		Assert.Equal("Score: 10 | Health: 60 | Claimed Notes: 2 | bar 0.6 | ", Say("Coins", "MusicNote1", "MusicNote5", "Explosion"));
		Assert.Contains("Health: 85 |", Say("Health"));
		var objects = SceneManager.GetActiveScene().GetRootGameObjects();
		Assert.DoesNotContain(objects, o => o.tag is "Coins" or "Explosion");
		Assert.Contains(objects, o => o.name == "Explosion" && o.transform.position == new Vector3(1, 2, 3));
	}

	[Fact]
	public void DeathLoadsTheMenuAfterTheDelay()
	{
		Assert.Contains("Health: 0 |", Say("Level", "Explosion", "Explosion", "Explosion"));
		// Counting from the third Explosion, 15 frames make 1.5 s, under the 2 s Delay, so the
		// level stays; 10 more frames reach the menu.
		Assert.Contains("Health: 0 |", Example.Run(5));
		Assert.Equal("Main Menu", Example.Run(10));
	}

	[Fact]
	public void TheFinishTuneFollowsTheNotes()
	{
		var console = new StringWriter();
		System.Console.SetOut(console);
		Say("Level", "FinishLine");
		Assert.DoesNotContain("Plays", console.ToString());
		Say("MusicNote2", "MusicNote3", "FinishLine");
		Assert.Contains("Plays Tune 2", console.ToString());
	}

	[Fact]
	public void TheMenuLoadsListedScenesAndQuits()
	{
		var quit = false;
		Application.quitting += () => quit = true;
		Assert.Equal("Main Menu", Say("Nowhere", "Exit"));
		Assert.True(quit);
		Assert.StartsWith("Score: 0", Say("Level"));
	}

	[Fact]
	public void TheFinishLineShowsVictoryThenLoadsTheMenu()
	{
		Say("Level");
		var finish = Object.FindObjectOfType<FinishLine>();
		// A collider with no tag is expected not to trigger the victory.
		finish.gameObject.SendMessage("OnTriggerEnter", new GameObject().AddComponent<Collider>());
		Assert.Null(finish.Victory.text);
		Say("FinishLine");
		Assert.EndsWith("Victory !", Example.Run(20));
		Assert.Equal("Main Menu", Example.Run(20));
	}
}
