using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level countdown clock driven by the "m:ss" string in timeText; when it reaches "0:00" the
/// mission is failed once.
/// </summary>
public class TimeCounterGame : MonoBehaviour
{
    public GameOverScript gameOverScript;
    public Text timeText;

    private string minutesString;
    private string secondsString;



    // Use this for initialization
    void Start()
    {

        // Set the game's level time
        SetLevelTime(GameConstants.LevelNo);



        // String manipulation of minutes and seconds
        // Expects exactly one colon, as set by SetLevelTime; a level number with no case leaves
        // the editor text, which must also be "m:ss".
        string[] splitString = timeText.text.Split(new char[] { ':' });   // Split string to get minutes and seconds
        minutesString = splitString[0];                                   // First string is the minutes. "5"
        secondsString = splitString[1];                                  // Second string is the seconds. "12"

        if (!timeText.text.Contains("0:00"))
        {
            // Ticks once per second after a one-second delay; a level starting at "0:00" never
            // counts down or fails here.
            InvokeRepeating("Counter", 1.0f, 1.0f);
        }
    }



    void Counter()
    {
        if (!timeText.text.Contains("0:00"))
        {
            MinutesSeconds(minutesString, secondsString);
        }
        else if (timeText.text.Contains("0:00"))
        {
            // Stopped first so the mission-failed path runs only once.
            CancelInvoke("Counter");

            // Level is over
            GameConstants.isGameOver = true;
            GameConstants.isLevelTimeUp = true;
            gameOverScript.MissionFailed(1f);
        }
    }


    void MinutesSeconds(string minutes, string seconds)
    {
        // Only "00" wraps, borrowing a minute: "2:00" becomes "1:59".
        if (seconds.Contains("00"))
        {
            seconds = "59";
            minutes = (int.Parse(minutes) - 1).ToString();

            // Update strings
            minutesString = minutes;
            secondsString = seconds;
        }
        else
        {
            secondsString = (int.Parse(seconds) - 1).ToString();
        }


        // Restores the two-digit seconds lost by int parsing, e.g. 9 becomes "09".
        if (secondsString.Length == 1)
        {
            secondsString = "0" + secondsString;
        }


        timeText.text = minutesString + ":" + secondsString;
    }



    void SetLevelTime(int levelID)
    {
        switch (levelID)
        {
            case 1:
                timeText.text = "5:00";
                break;
            case 2:
                timeText.text = "5:00";
                break;

            case 3:
                timeText.text = "2:30";
                break;


            case 4:
                timeText.text = "5:00";
                break;

            case 5:
                timeText.text = "5:00";
                break;

            case 6:
                timeText.text = "5:00";
                break;

            case 7:
                timeText.text = "5:00";
                break;

            case 8:
                timeText.text = "5:00";
                break;

            case 9:
                timeText.text = "5:00";
                break;

            case 10:
                timeText.text = "2:00";
                break;
        }
    }
}
