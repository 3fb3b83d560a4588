/*
 * Displays the saved scores for levels 0 to 10 and the total in UI labels, rereading them from
 * PlayerPrefs half a second after Start and then every two seconds. It only reads these keys, so
 * the labels show whatever is stored under scoreLevelN and totalScore.
 */
using UnityEngine;

public class ScoresGuiManager : MonoBehaviour {

    public UILabel scoreLevel0;
    public UILabel scoreLevel1;
    public UILabel scoreLevel2;
    public UILabel scoreLevel3;
    public UILabel scoreLevel4;
    public UILabel scoreLevel5;
    public UILabel scoreLevel6;
    public UILabel scoreLevel7;
    public UILabel scoreLevel8;
    public UILabel scoreLevel9;
    public UILabel scoreLevel10;

    /// <summary>
    /// Filled from its own totalScore key, not summed from the level labels.
    /// </summary>
    public UILabel totalScore;



	void Start () {
        // Calls CheckScores by name after 0.5 s and then every 2 s, so new saved scores show
        // within two seconds.
        InvokeRepeating("CheckScores", 0.5f, 2f);

	}

    void CheckScores()
    {
        // A key that was never saved shows as 0.
        scoreLevel0.text = PlayerPrefs.GetInt("scoreLevel0", 0).ToString();
        scoreLevel1.text = PlayerPrefs.GetInt("scoreLevel1", 0).ToString();
        scoreLevel2.text = PlayerPrefs.GetInt("scoreLevel2", 0).ToString();
        scoreLevel3.text = PlayerPrefs.GetInt("scoreLevel3", 0).ToString();
        scoreLevel4.text = PlayerPrefs.GetInt("scoreLevel4", 0).ToString();
        scoreLevel5.text = PlayerPrefs.GetInt("scoreLevel5", 0).ToString();
        scoreLevel6.text = PlayerPrefs.GetInt("scoreLevel6", 0).ToString();
        scoreLevel7.text = PlayerPrefs.GetInt("scoreLevel7", 0).ToString();
        scoreLevel8.text = PlayerPrefs.GetInt("scoreLevel8", 0).ToString();
        scoreLevel9.text = PlayerPrefs.GetInt("scoreLevel9", 0).ToString();
        scoreLevel10.text = PlayerPrefs.GetInt("scoreLevel10", 0).ToString();

        totalScore.text = PlayerPrefs.GetInt("totalScore", 0).ToString();
    }
}
