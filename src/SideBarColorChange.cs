/*
 * Paints material slot 4 of this object's renderer by the stored TruckSelected value: 2 picks
 * colors[2], 1 picks colors[1], and any other value colors[0].
 */
using UnityEngine;

public class SideBarColorChange : MonoBehaviour
{
	public Material[] colors;
	Material[] mats;

	// Use this for initialization
	void Start ()
	{
		Renderer ren;
		ren = GetComponent<Renderer> ();
		if (ren != null) {
			if (PlayerPrefs.GetInt ("TruckSelected", 0) == 2) {
				// materials returns a copy of the array, so the edit takes effect only when the
				// array is assigned back; the renderer needs at least five material slots.
				mats = ren.materials;

				mats [4] = colors [2];
				Debug.Log ("truck 1");
				ren.materials = mats;
			} else if (PlayerPrefs.GetInt ("TruckSelected", 0) == 1) {
				mats = ren.materials;
				mats [4] = colors [1];
				Debug.Log ("truck 2");
				ren.materials = mats;
			} else {
				mats = ren.materials;
				mats [4] = colors [0];
				ren.materials = mats;
			}
		}


	}
}
