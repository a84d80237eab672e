using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FirstPartTests
{
	[Fact]
	public void Job25_ScoreManagerAddsTheGrowingMultiplierAndCountsTheShownScoreUp()
	{
		Engine.Reset(Path.Combine(Path.GetTempPath(), "prefs-test.txt"));
		GameObject label = new GameObject("Score");
		label.AddComponent<GUIText>();
		Score_Manager score = label.AddComponent<Score_Manager>();
		score.baseMultiplier = 1;
		Engine.Frame();
		score.AddScore();
		score.AddScore();
		score.AddScore();
		Assert.Equal(6, score.actualScore);
		Engine.Wait(0.2f);
		Assert.Equal("6", label.guiText.text);
	}
}
