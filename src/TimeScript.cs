/*
 * Counts the level timer down by one each second through a coroutine that restarts itself and is
 * first started in OnEnable. The time shows as plain seconds or as mm:ss. Once the count reaches
 * zero, the fail dialog on the same object is raised.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class TimeScript : MonoBehaviour
{
    private float minutes, seconds, temp;

    public Text TimerText;
    public float TimerVal;
    /// <summary>
    /// Stop freezes both the count and the displayed text; mm_ss selects minutes:seconds
    /// formatting.
    /// </summary>
    public bool mm_ss, Stop;
    // Use this for initialization
    void Start()
    {
        TimerText.text = TimerVal.ToString();        
    }

    void OnEnable()
    {
        StartCoroutine(TimeCounter());
    }
    IEnumerator TimerStart()
    {
        yield return new WaitForSeconds(3f);
       StartCoroutine(TimeCounter());
    }
    IEnumerator TimeCounter()
    {
        yield return new WaitForSeconds(1f);
        if (!Stop)
            TimerVal = TimerVal - 1;
        if (mm_ss)
        {
            // Example: a tick takes 125 to 124, shown as 02:04.
            minutes = Mathf.Floor(TimerVal / 60);
            seconds = TimerVal % 60;
            if (!Stop)
                TimerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
        else
        {
            if (!Stop)
                TimerText.text = TimerVal.ToString();
        }
       StartCoroutine(TimeCounter());
    }
    void Update()
    {
        // Checked every frame; with a whole-number start, the count reaches exactly 0.
        if (TimerVal == 0)
        {
            gameObject.GetComponent<Gameplay_Script_Handler>().level_fail_dailoug();
        }
    }
}
