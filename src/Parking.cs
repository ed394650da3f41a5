/*
 * Turns a trigger zone into a timed parking check. While the Player-tagged object stays inside, a
 * UI bar fills on each physics step; once the bar is full, the zone reports to the
 * LevelsArchitecture on its parent and disables itself. Leaving the zone resets the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class Parking : MonoBehaviour
{
    public bool last;
    public GameObject ParkingBar;
    /// <summary>
    /// Fill added per OnTriggerStay call; at 0.01 it takes about 100 physics steps, or two seconds
    /// at the default 0.02-second step.
    /// </summary>
    public float speed = 0.01f;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            ParkingBar.SetActive(true);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            ParkingBar.SetActive(false);
            ParkingBar.GetComponent<Image>().fillAmount = 0;
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Image clamps fillAmount to the range 0 to 1, so the repeated additions land exactly
            // on 1.
            if (ParkingBar.GetComponent<Image>().fillAmount == 1)
            {
                if (last)
                {
                    transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(true);
                }
                else
                {
                    transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(false);
                }
                // Deactivating the zone stops further trigger calls, so the report is sent once.
                this.gameObject.SetActive(false);
                ParkingBar.GetComponent<Image>().fillAmount = 0;
                ParkingBar.SetActive(false);
            }
            else
            {
                ParkingBar.GetComponent<Image>().fillAmount += speed;
            }
        }
    }
}
