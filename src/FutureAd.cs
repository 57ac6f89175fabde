using System;
using UnityEngine;

public class FutureAd : MonoBehaviour
{
	void Start()
	{
		// The image request starts only after WaitForLink accepts the fetched text as a link.
		WWW www = new WWW("http://www.adserver.example/ad.txt");
		StartCoroutine(WaitForLink(www));
	}
	void OnClick()
	{
		if (IsWebLink(link_url))
			Application.OpenURL(link_url);
	}
	private static bool IsWebLink(string url)
	{
		Uri uri;
		// Trims the text and accepts only absolute http or https URLs; null, relative or
		// other-scheme strings return false.
		return url != null
			&& Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)
			&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
	}
	public UITexture texture_to_set;
	public string link_url;
	private System.Collections.IEnumerator WaitForLink(WWW www)
	{
		yield return www;
		
		// check for errors
		if (www.error == null)
		{
			// Empty text, text that is not a web link, or a failed download destroys the whole ad
			// object.
			if(www.text!=string.Empty && IsWebLink(www.text))
			{
				link_url = www.text;
				
				WWW www_tex = new WWW("http://www.adserver.example/ad.png");
				StartCoroutine(WaitForTexture(www_tex));
			}
			else Destroy(gameObject);
		} 
		else 
		{
			Destroy(gameObject);
		}
	}
	private System.Collections.IEnumerator WaitForTexture(WWW www)
	{
		yield return www;
		
		// check for errors
		if (www.error == null)
		{
			// If the image download fails, the ad is destroyed even though link_url was already
			// set.
			texture_to_set.mainTexture = www.texture;
		} 
		else 
		{
			Destroy(gameObject);
		}
	}
}
public class LoadMap : MonoBehaviour
{
	void Start()
	{
		// Frees unused assets and forces a garbage collection, then sets the Level flags before
		// the Gameplay scene loads.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		Level.loadingmap = 0;
		HZInterstitialAd.fetch("default");
		Level.showads = 1;
		
		Application.LoadLevel("Gameplay");
	}
}
