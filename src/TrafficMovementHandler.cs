/*
 * Halts a traffic vehicle while the Player-tagged object is inside its trigger. The spline mover
 * is paused and the Animation on each of the ten children of child 0 is stopped. On exit the path
 * resumes and those animations play again. Because the child layout is fixed, child 0 needs at
 * least ten children, each with an Animation, or GetChild throws.
 */
using UnityEngine;

public class TrafficMovementHandler : MonoBehaviour
{

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Pause comes from the SWS splineMove component, which must be on this same object.
            gameObject.GetComponent<SWS.splineMove>().Pause();
            gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(5).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(6).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(7).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(8).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(9).gameObject.GetComponent<Animation>().Stop();
        }
    }
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Repeated on every physics step while the player remains inside, so the vehicle stays
            // halted for the whole overlap.
            gameObject.GetComponent<SWS.splineMove>().Pause();
            gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(5).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(6).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(7).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(8).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(9).gameObject.GetComponent<Animation>().Stop();

        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Resume undoes the Pause applied on entry and during the stay.
            gameObject.GetComponent<SWS.splineMove>().Resume();
            // Stop rewinds each clip, so Play starts the default clip again from its beginning.
            gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(5).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(6).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(7).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(8).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(9).gameObject.GetComponent<Animation>().Play();

        }
    }
}
