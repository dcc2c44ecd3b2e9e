using System;
using UnityEngine;

/// <summary>
/// Holds the car body choice that Car_Controller applies: 1 to 4 pick shipBodyMaterial 0 to 3.
/// </summary>
[Serializable]
public class Slider : MonoBehaviour
{
	[NonSerialized]
	public static int car_apply_texture;
}
