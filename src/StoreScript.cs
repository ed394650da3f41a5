/*
 * Declares an empty component class and imports the Stores namespace.
 */
using Stores;
using UnityEngine;
using UnityEngine.UI;

public class StoreScript : MonoBehaviour
{
}
