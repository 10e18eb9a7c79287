/*
 * Keeps the running score, a combo multiplier and the stored high score, and shows them in UI
 * labels. The first instance is kept in the static field, and later copies destroy themselves in
 * Awake. Each increaseScore adds the current multiplier. That multiplier grows by one per
 * increaseMultiplier and falls back to 1 on resetMultiplier. setGameOverScoreLabels saves the high
 * score before it fills the labels, so they show the updated best.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance;

    public int score;

    public Text scoreLabel;

    public Text multiplierLable;

    public Text currentGOLabel;

    public Text GOHighScoreLabel;

    public int multiplier = 1;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        else if (instance != this)
        {
            Destroy(gameObject);
        }
	}

    // Use this for initialization
    void Start ()
    {
        resetMultiplier();

    }

    public void increaseScore()
    {
        // With multiplier 3 and score 10, the score becomes 13.
        score = score + multiplier;
        updateScoreLabels();
    }

    void updateScoreLabels()
    {
        //As we are only going to use one scoreLabel
        scoreLabel.text = string.Empty + score;
    }

    public void setGameOverScoreLabels()
    {
        setHighScore(score);

        currentGOLabel.text = "Level " + PlatformMaterialHolder.instance.getLevelNumberForUI();

        GOHighScoreLabel.text = string.Empty + getHighScore();

    }

    public void setHighScore(int scoreToSet)
    {
		int existingScore = getHighScore();
		// The larger of the stored and new score is kept, so a weaker run never lowers the record,
		// and that kept value is also what gets reported.
		existingScore = Mathf.Max(existingScore, scoreToSet);
		PlayerPrefs.SetInt ("HSRapidFall", existingScore);
		//Report score to the leaderboard.
		Leaderboard.reportScore(existingScore, Leaderboard.staticLeaderboardIdForScore);
    }

    public int getHighScore()
    {
		return PlayerPrefs.GetInt("HSRapidFall",0);
    }

    public void increaseMultiplier()
    {
        multiplier++;
        updateMultiplierLabel();
    }

    public void resetMultiplier()
    {
        multiplier = 1;
        updateMultiplierLabel();
    }

    public void updateMultiplierLabel()
    {
        multiplierLable.gameObject.SetActive(false);
        if (multiplier > 1)
        {
            multiplierLable.text = "+" + multiplier;
            multiplierLable.gameObject.SetActive(true);
        }
        else
        {
            multiplierLable.text = string.Empty;
        }

    }
}
