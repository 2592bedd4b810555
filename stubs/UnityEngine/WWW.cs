// Stand-in for the Unity engine (UnityEngine): WWW and WWWForm, a real HTTP form POST.
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		private readonly List<string> _fields = new List<string>();

		public void AddField(string fieldName, string value)
		{
			_fields.Add(System.Uri.EscapeDataString(fieldName) + "=" + System.Uri.EscapeDataString(value ?? ""));
		}

		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", _fields)); } }
	}

	public class WWW
	{
		private static readonly HttpClient _client = new HttpClient();

		/// <summary>The request, sent at once and not awaited by the game.</summary>
		public readonly Task<HttpResponseMessage> request;

		public WWW(string url, byte[] postData)
		{
			var content = new ByteArrayContent(postData);
			content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
			request = _client.PostAsync(url, content);
		}
	}
}
