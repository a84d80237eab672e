/*
 * Keeps a real score and a shown score that counts up toward it each frame; AddScore adds a
 * growing multiplier that ResetMultiplier returns to base.
 */
using UnityEngine;

public class Score_Manager : MonoBehaviour {
	
	public int shownScore = 0;
	public int actualScore = 0;
	public int scoreMultiplier;
	public int baseMultiplier;
	
	public int bonusScore;
	
	public void Start () {
		scoreMultiplier = baseMultiplier;
	}
	
	public void Update () {
		if(shownScore < actualScore) {
			// A gap over 10 closes by 10 per frame, otherwise by 1.
			if(actualScore > shownScore + 10)
				shownScore += 10;
			else
				shownScore++;
			guiText.text = shownScore.ToString();
		}
	}
	
	public void AddScore() {
		actualScore += scoreMultiplier;
		scoreMultiplier++;
	}
	
	public void ResetMultiplier() {
		scoreMultiplier = baseMultiplier;
	}
	
	public void AddBonus(float percent) {
		// Clamps percent to 0..1; NaN also becomes 1.
		if(!(percent <= 1)) percent = 1;
		else if (percent < 0) percent = 0;
		actualScore = (int)(actualScore + bonusScore * percent);
		print("Bonus " + actualScore);
	}
}
