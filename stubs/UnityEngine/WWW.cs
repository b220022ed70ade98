// Stand-in for the Unity engine (UnityEngine): web requests, made for real through .NET's
// HttpClient. A request with post data is a form POST; one without is a GET.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW
	{
		private static readonly HttpClient client = new HttpClient();
		private readonly Task<byte[]> request;

		public WWW(string url)
		{
			request = Fetch(client.GetAsync(url));
		}

		public WWW(string url, byte[] postData)
		{
			ByteArrayContent content = new ByteArrayContent(postData);
			content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
			request = Fetch(client.PostAsync(url, content));
		}

		private static async Task<byte[]> Fetch(Task<HttpResponseMessage> sent)
		{
			HttpResponseMessage response = await sent.ConfigureAwait(false);
			if (!response.IsSuccessStatusCode)
			{
				throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
			}
			return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
		}

		public bool isDone => request.IsCompleted;

		/// <summary>Null while the request runs and after it succeeds; otherwise what went wrong.</summary>
		public string error => request.IsFaulted ? request.Exception.InnerException.Message : request.IsCanceled ? "canceled" : null;

		public byte[] bytes => request.IsCompletedSuccessfully ? request.Result : new byte[0];
		public string text => Encoding.UTF8.GetString(bytes);

		/// <summary>A texture of the downloaded image's size (textures are blank here).</summary>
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

	/// <summary>Form fields, sent URL-encoded.</summary>
	public sealed class WWWForm
	{
		private readonly StringBuilder fields = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (fields.Length > 0)
			{
				fields.Append('&');
			}
			fields.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value));
		}

		public byte[] data => Encoding.UTF8.GetBytes(fields.ToString());
	}
}
