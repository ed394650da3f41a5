// Stand-in for the Realistic Car Controller asset: the camera follows the player's car; a car can be put back upright.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;
    public Vector3 offset = new Vector3(0, 3, -8);

    public void SetPlayerCar(GameObject player)
    {
        playerCar = player;
    }

    void Update()
    {
        if (playerCar != null)
        {
            transform.position = playerCar.transform.position + offset;
        }
    }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    /// <summary>Keeps the heading, clears the tilt and lifts the car a little off the ground.</summary>
    public void ResetCar()
    {
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        transform.position = transform.position + new Vector3(0, 1, 0);
    }
}
