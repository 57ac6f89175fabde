using UnityEngine;

/// <summary>
/// The GPS camera: it stays above its target at the height of the current zoom.
/// </summary>
public class GpsFollowCamera : MonoBehaviour {

	public Transform target;
	public float[] zooms = {150, 300, 600};
	public int zoom;

	#region Functions
	//-------------------------------------------------------------
	public void NextZoom(){
		zoom = (zoom+1)%zooms.Length;
	}
	#endregion

	void LateUpdate () {
		if(target != null){
			transform.position = new Vector3(target.position.x, target.position.y+zooms[zoom], target.position.z);
		}
	}
}
