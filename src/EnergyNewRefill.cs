/*
 * Keeps a single scene-persistent object that refills GameManager's Energy up to 5 over time and
 * shows a countdown. A coroutine started from Start or on regaining focus measures time since
 * GameManager.Instance.EnergyTime and ticks once per real second; pausing stops it. Update
 * re-finds the timer and energy labels by tag whenever they are missing, so the display follows
 * scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnergyNewRefill : MonoBehaviour
{
    public Text timerText;
    public Text Energy;
    public float timerSpanInMinutes, energyIncrementIntervalInMinutes;
    /// <summary>
    /// running blocks a second timer coroutine; it stays true after the coroutine ends, and only a
    /// pause clears it. recountEnergy, set on focus, allows one catch-up grant.
    /// </summary>
    bool running = false, recountEnergy = false;
    double displayingTimerSeconds;

    public static EnergyNewRefill instance;
    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }

        // Resume energy restoring path
        StartEnergyUpTimer();
    }

    // Update is called once per frame
    void Update()
    {
        if (timerText == null)
        {
            if (GameObject.FindGameObjectWithTag("timer"))
            {
                timerText = GameObject.FindGameObjectWithTag("timer").GetComponent<Text>();
            }
        }
        if (Energy == null)
        {
            if (GameObject.FindGameObjectWithTag("EnergyValue"))
            {
                Energy = GameObject.FindGameObjectWithTag("EnergyValue").GetComponent<Text>();
            }
        }
    }
    private void OnApplicationFocus(bool status)
    {
        if (status == true)
        {
            recountEnergy = true;
            StartEnergyUpTimer();
        }
    }
    private void OnApplicationPause(bool status)
    {
        if (status == true)
        {
            recountEnergy = false;
            running = false;
            StopAllCoroutines();
        }
    }
    private void StartEnergyUpTimer()
    {
        if (running == false)
        {
            running = true;
            StartCoroutine(StartTimer(GameManager.Instance.EnergyTime, timerSpanInMinutes, energyIncrementIntervalInMinutes));
        }
    }
    IEnumerator StartTimer(
  string startTime,
  float timerSpanInMinutes,
  float energyIncrementIntervalInMinutes
)
    {
        // DateTime.Parse uses the current culture and throws FormatException on an unreadable
        // string, which ends the coroutine.
        System.DateTime CountDownStart = System.DateTime.Parse(startTime);
        System.TimeSpan elapsedTime = System.DateTime.Now.Subtract(CountDownStart);
        System.TimeSpan oneSec = new System.TimeSpan(System.TimeSpan.TicksPerSecond);
        System.TimeSpan remainingTime = new System.TimeSpan((long)(timerSpanInMinutes * 60 * System.TimeSpan.TicksPerSecond)) - elapsedTime;

        // Grants one point per whole interval elapsed, capped at 5. With a 5-minute interval and
        // 17 minutes elapsed, 1020 / 300 = 3.4, which truncates to 3.
        if (recountEnergy == true && (int)(elapsedTime.TotalSeconds / (energyIncrementIntervalInMinutes * 60)) >= 1)
        {
            recountEnergy = false;
            GameManager.Instance.Energy += (int)(elapsedTime.TotalSeconds / (energyIncrementIntervalInMinutes * 60));
            if (GameManager.Instance.Energy > 5)
            {
                GameManager.Instance.Energy = 5;
            }
            GameManager.Instance.SaveEnergy();

            if (Energy)
            {
                Energy.text = GameManager.Instance.Energy.ToString();
            }
        }

        while ((int)remainingTime.TotalSeconds > 0)
        {
            remainingTime -= oneSec;

            // Seconds left in the current interval. With 620 seconds remaining and a 300-second
            // interval this shows 20 seconds, and at 600 remaining it reaches 0 and grants a
            // point.
            displayingTimerSeconds = remainingTime.TotalSeconds % (energyIncrementIntervalInMinutes * 60);
            System.TimeSpan displayingTimer = new System.TimeSpan((long)(displayingTimerSeconds * System.TimeSpan.TicksPerSecond));

            if (timerText)
            {
                // The fields are not zero-padded, so 4 minutes 5 seconds shows as 0:4:5.
                timerText.text = displayingTimer.Hours + ":" + displayingTimer.Minutes + ":" + displayingTimer.Seconds;
            }
            if ((int)displayingTimerSeconds <= 0 && GameManager.Instance.Energy < 5)
            {
                GameManager.Instance.Energy++;
                GameManager.Instance.SaveEnergy();
                if (Energy)
                {
                    Energy.text = GameManager.Instance.Energy.ToString();
                }
            }
            // A realtime wait, so the countdown keeps one-second steps even when Time.timeScale is
            // changed.
            yield return new WaitForSecondsRealtime(1);
        }
    }
}
