using UnityEngine;

[System.Serializable]
public class Arrow_parent : MonoBehaviour {
	public Transform Player_plane;
	
	// Use this for initialization
	public virtual void  Start () {
	
	}
	
	// Update is called once per frame
	public virtual void  Update () {
		// Copies Player_plane's rotation every frame, so the children stay aligned with the
		// player's heading.
		transform.rotation = Player_plane.rotation;
	}
}
