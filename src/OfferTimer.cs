/*
 * Runs a seven-day offer cycle stored in PlayerPrefs as a start day-of-year, and shows every frame
 * the days left plus the time remaining until midnight. DailyChallegeUpdate restarts the cycle
 * when needed and derives the one-based day number that Update reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class OfferTimer : MonoBehaviour
{
    public Text Timertext;

    int chstartDay;
    int dayOfChallenge;

    private void OnEnable()
    {
        // Only the first enable, or a cleared OnDataStart flag, stores today as the start day.
        if (!PlayerPrefs.HasKey("OfferStartDay") || PlayerPrefs.GetInt("OnDataStart") == 0)
        {
            PlayerPrefs.SetInt("OnDataStart", 1);
            PlayerPrefs.SetInt("OfferStartDay", System.DateTime.Now.DayOfYear);
        }
        DailyChallegeUpdate();
    }

    private void Update()
    {
        // Counts down to midnight within the week, e.g. day 1 at 10:15:30 shows "Day 06:13:44:30".
        System.DateTime now = System.DateTime.Now;
        System.TimeSpan left = now.Date.AddDays(1) - now;
        Timertext.text = "Day 0" + (7 - dayOfChallenge) + ":" + left.Hours + ":" + left.Minutes + ":" + left.Seconds;
    }

    private int getDayCount(int day)
    {
        return System.DateTime.Now.DayOfYear - day;
    }

    private void DateUpdate()
    {
        PlayerPrefs.SetInt("OfferStartDay", System.DateTime.Now.DayOfYear);
        chstartDay = PlayerPrefs.GetInt("OfferStartDay");
        dayOfChallenge = getDayCount(chstartDay) + 1;
    }

    public void DailyChallegeUpdate()
    {

        // A negative difference comes from the year wrapping, e.g. start 362 and today 3 gives
        // -359, which also restarts the cycle.
        if (getDayCount(PlayerPrefs.GetInt("OfferStartDay")) >= 7 || getDayCount(PlayerPrefs.GetInt("OfferStartDay")) < 0)
            DateUpdate();
        chstartDay = PlayerPrefs.GetInt("OfferStartDay");
        // On the start day this gives 1; on the seventh day it gives 7, so Update shows "Day 00".
        dayOfChallenge = getDayCount(chstartDay) + 1;
    }
}
