// Stand-in for the Unity engine's WWW (not the engine itself): a real HTTP GET through HttpClient.
// The setting WWW.proxy sends every request through a proxy, such as the ad-server stand-in on
// this machine, so the fixed addresses in the code are never resolved.
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		// Setting (not Unity's): the proxy's address, or null for none.
		public static string proxy;

		readonly string url;
		readonly Task request;
		public string text = "";
		public byte[] bytes;
		public string error;

		public WWW(string url)
		{
			this.url = url;
			request = Get();
		}

		public Texture2D texture { get { return new Texture2D { name = url }; } }

		internal void Wait() { request.Wait(); }

		async Task Get()
		{
			HttpClientHandler handler = new HttpClientHandler { UseProxy = proxy != null, Proxy = proxy == null ? null : new WebProxy(proxy) };
			try
			{
				using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
				using (HttpResponseMessage response = await client.GetAsync(url))
				{
					bytes = await response.Content.ReadAsByteArrayAsync();
					text = Encoding.UTF8.GetString(bytes);
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { error = e.Message; }
		}
	}
}
