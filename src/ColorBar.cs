using UnityEngine;

/// <summary>
/// The colour pick of the truck tab. A colour costs nothing, so each step is stored at once.
/// </summary>
public class ColorBar : MonoBehaviour {

	public Color[] colors = { new Color(1,1,1), new Color(0.8f,0,0), new Color(0,0.3f,0.8f), new Color(0.1f,0.1f,0.1f), new Color(1,0.8f,0) };
	public int current;
	public UISprite sprite;

	#region Functions
	//-------------------------------------------------------------
	public void Reset(){
		current = Level.GetTruckColor();
		sprite.color = colors[current];
	}

	//-------------------------------------------------------------
	public void NextColor(){
		SetColor((current+1)%colors.Length);
	}

	//-------------------------------------------------------------
	public void PrevColor(){
		SetColor((current+colors.Length-1)%colors.Length);
	}

	//-------------------------------------------------------------
	void SetColor(int c){
		current = c;
		sprite.color = colors[c];
		Level.SetTruckColor(c);
	}
	#endregion
}
