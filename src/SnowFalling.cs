using UnityEngine;

/// <summary>
/// The snow effect that Snowfalltriger holds a reference to.
/// </summary>
public class SnowFalling : MonoBehaviour
{
}
