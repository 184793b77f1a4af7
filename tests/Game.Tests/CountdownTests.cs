/*
 * Loads race level 2 and checks the countdown label: blank up to 2.99 s, then 3, 2 and 1 a second
 * apart, and GO ! just as raceStarted turns true; parallel runs are switched off because tests
 * share static state such as GameManager.raceStarted.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CountdownTests {
	[Fact]
	public void CountdownShowsThreeTwoOneGoASecondApartAndStartsTheRace () {
		Host.Reset();
		Host.AddLevel(2, "RaceTrack1", Example.BuildRaceLevel);
		Application.LoadLevel(2);
		UILabel countdown = GameObject.Find("Countdown").GetComponent<UILabel>();
		Host.Run(2.99f);
		Assert.Equal("", countdown.text);
		foreach (string step in new[] { "3", "2", "1" }) {
			Host.Run(1f);
			Assert.Equal(step, countdown.text);
			Assert.False(GameManager.raceStarted);
		}
		Host.Run(1f);
		Assert.Equal("GO !", countdown.text);
		Assert.True(GameManager.raceStarted);
	}
}
