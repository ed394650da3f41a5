using System.Collections;
using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// Starts a slow sun rotation after a delay and fades light intensity up while the sun rises, then
/// down after that.
/// </summary>
public class LevelTimer_System : MonoBehaviour
{
    public GameObject directionalLight;
    public float directionalLight_Rotation_TimingLevel;      
    public float dividingFactor;
    public float factor_ForIntensity;
    public bool limitTill_now;
    public bool toggle_sunlight;


    // Use this for initialization
    void Awake()
    {
       
    }
    // Use this for initialization
    void Start ()
    {
     
    }
	
	// Update is called once per frame
	void Update ()
    {

        if (limitTill_now)
        {
            // Intensity changes by a fixed amount per frame, not per second, so the fade speed
            // depends on frame rate.
            if (directionalLight.transform.eulerAngles.x < 90 && !toggle_sunlight)
            {
                directionalLight.GetComponent<Light>().intensity += factor_ForIntensity;
            }
            else
            {
                directionalLight.GetComponent<Light>().intensity -= factor_ForIntensity;
            }

            // Degrees per second equal 1 divided by dividingFactor; for example, 0.5 gives 2
            // degrees a second. dividingFactor must not be 0.
            directionalLight.transform.Rotate(Time.deltaTime / dividingFactor, 0, 0);

            // eulerAngles.x never reads past 90 (it falls back below it), so the top is found from the
            // light's up vector, which points below the horizon once the sun has passed 90.
            if(directionalLight.transform.up.y <= 0)
            {
                toggle_sunlight = true;
            }

        }

	}


    public void callDay_lightSystem()
    {
        StartCoroutine(levelTiming_System());
    }

     IEnumerator levelTiming_System()
    {
        // Scaled time, so pausing delays the start.
        yield return new WaitForSeconds(directionalLight_Rotation_TimingLevel);
        limitTill_now = true;
    }
}
