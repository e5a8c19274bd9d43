// Stand-in for UnityEngine.WWW: an HTTP GET on a background thread, waited for by `yield return www` in a coroutine.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient();
		volatile bool mDone;
		byte[] mBytes = new byte[0];
		string mError;

		public WWW(string url)
		{
			this.url = url;
			Task.Run(async () =>
			{
				try
				{
					using (HttpResponseMessage response = await client.GetAsync(url))
					{
						if (response.IsSuccessStatusCode)
							mBytes = await response.Content.ReadAsByteArrayAsync();
						else
							mError = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				catch (Exception e)
				{
					mError = e.Message;
				}
				mDone = true;
			});
		}

		public string url { get; private set; }
		public bool isDone { get { return mDone; } }
		// Null when the download succeeded (or is still running).
		public string error { get { return mDone ? mError : null; } }
		public byte[] bytes { get { return mDone ? mBytes : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				t.LoadImage(bytes);
				return t;
			}
		}
	}
}
