using System;
using UnityEngine;

/// <summary>
/// Its Start and Update are both empty.
/// </summary>
[Serializable]
public class LightIntensity : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
