using UnityEngine;

/// <summary>
/// The root of a trailer prefab, pointing to its Trailer.
/// </summary>
public class WTrailer : MonoBehaviour {

	public Trailer trailer;
}
