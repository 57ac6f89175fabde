using UnityEngine;

/// <summary>
/// The main camera: it follows Target from the offset of the current view.
/// </summary>
public class CameraControl : MonoBehaviour {

	public Transform Target;
	public Transform Target2;
	//One offset per view, in the target's own axes
	public Vector3[] views = { new Vector3(0,4,-12), new Vector3(0,8,-22), new Vector3(0,2.2f,0.8f) };
	public int view;

	#region Functions
	//-------------------------------------------------------------
	public void Next(){
		view = (view+1)%views.Length;
	}
	#endregion

	void LateUpdate () {
		if(Target != null){
			transform.position = Target.position + Target.rotation*views[view];
		}
	}
}
