/*
 * Fetches web content over HTTP for the program and reads the Windows proxy settings of the
 * current user. GetHtmlPage sends a GET through the proxy that SetProxy configures from the
 * project options, while PostHtmlPage and PostHtmlPageAsync send a UTF-8 form POST. All request
 * methods use a 15-second timeout and at most 10 redirects. On any failure they show an error box
 * and return an empty string.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Http; // Added for HttpClient
using System.Threading.Tasks; // Added for Task
using KS.Common;

namespace BulkMailer
{
	internal static class modHTTPRequest
	{
		//Factor IE Connection Type into HTTP Requests
		public static bool IEProxyEnabled()
		{
			try
			{
				// If the registry key is missing, OpenSubKey returns null and the resulting
				// exception is caught. A value that is not a DWORD also fails the cast, and both
				// cases report false.
				int iRetVal = (int)(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings").GetValue("ProxyEnable", 0));
				return iRetVal != 0;
			}
			catch (Exception ex)
			{
				return false;
			}
		}

		public static string IEProxy()
		{
			try
			{
				// Returns the raw ProxyServer string as stored, or "" when the key is missing or
				// the value is not a string.
				return (string)(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings").GetValue("ProxyServer", ""));
			}
			catch (Exception ex)
			{
				return "";
			}
		}

		private static void SetProxy(ref HttpWebRequest Request)
		{
			if (Program.Project.optUseProxy)
			{
				try
				{
					// The proxy address is built as "host:port/", and the port passes through
					// SafeInt. The second argument, true, bypasses the proxy for local addresses.
					var WebProxyObj = new WebProxy(Program.Project.optProxyHost + ":" + KS.Common.ObjectExtensions.SafeString(KS.Common.ObjectExtensions.SafeInt(Program.Project.optProxyPort)) + "/", true);
					if (Program.Project.optProxyUser != "")
					{
						// Credentials are attached only when a proxy user name is set.
						WebProxyObj.Credentials = new NetworkCredential(Program.Project.optProxyUser, Program.Project.optProxyPW);
					}
					Request.Proxy = WebProxyObj;
				}
				catch (Exception ex)
				{
					Program.ErrMsgBox(ex.Message);
					// If the proxy cannot be built, the error is shown and the request goes out
					// with no proxy.
					Request.Proxy = null;
				}
			}
			else
			{
				Request.Proxy = null;
			}
		}

		public static string GetHtmlPage(string url)
		{
			string sRetVal = "";
			HttpWebRequest req;

			try
			{
				req = (HttpWebRequest)WebRequest.Create(url);
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				return "";
			}
			StreamReader reader = null;
			// The response is always decoded as code page 1252, whatever charset the server
			// declares.
			var enc = Encoding.GetEncoding(1252);
			SetProxy(ref req);
			req.KeepAlive = false;
			req.Method = "GET";
			req.AllowAutoRedirect = true;
			req.MaximumAutomaticRedirections = 10;
			req.Timeout = (int)(new TimeSpan(0, 0, 15).TotalMilliseconds);
			req.UserAgent = "BulkMailer Professional";
			try
			{
				reader = new StreamReader((((HttpWebResponse)(req.GetResponse())).GetResponseStream()), enc);
				var buffer = new StringBuilder();
				var cbuffer = new char[256 + 1];
				// The body is read in chunks of up to 256 characters until Read returns 0.
				int br = reader.Read(cbuffer, 0, 256);
				while (br > 0)
				{
					var tempStr = new string(cbuffer, 0, br);
					buffer.Append(tempStr);
					br = reader.Read(cbuffer, 0, 256);
				}
				sRetVal = buffer.ToString();
				return sRetVal;
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				sRetVal = "";
				return sRetVal;
			}
			finally
			{
				// Closing the reader may itself throw, and that is ignored so the return value
				// stands.
				try
				{
					if (reader != null)
					{
						reader.Close();
						reader = null;
					}
				}
				catch (Exception ex)
				{
				}
			}
		}

		// Async version of the POST request using HttpClient
		public static async Task<string> PostHtmlPageAsync(string url, string rparams, string userAgent = "BulkMailer Professional")
		{
			try
			{
				// A new handler and client are created and disposed on each call. Cookies are
				// turned off, so none are kept between calls.
				using (var handler = new HttpClientHandler
				{
					AllowAutoRedirect = true,
					MaxAutomaticRedirections = 10,
					UseCookies = false,
				})
				using (var client = new HttpClient(handler))
				{
					client.Timeout = TimeSpan.FromSeconds(15);
					client.DefaultRequestHeaders.UserAgent.ParseAdd(userAgent);

					var content = new StringContent(rparams, Encoding.UTF8, "application/x-www-form-urlencoded");

					// The body is read even for error statuses so it can be shown in the error
					// message.
					HttpResponseMessage response = await client.PostAsync(url, content);
					string html = await response.Content.ReadAsStringAsync();

					if (!response.IsSuccessStatusCode)
					{
						Program.ErrMsgBox($"HTTP {(int)response.StatusCode} {response.ReasonPhrase}\n{html}");
						return "";
					}

					return html;
				}
			}
			catch (TaskCanceledException tex)
			{
				Program.ErrMsgBox("Timeout: " + tex.Message);
				return "";
			}
			catch (HttpRequestException hex)
			{
				Program.ErrMsgBox("HTTP Error: " + hex.Message);
				return "";
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox("Error: " + ex.Message);
				return "";
			}
		}

		public static string PostHtmlPage(string url, string rparams, string userAgent = "BulkMailer Professional")
		{
			string sRetVal = "";
			HttpWebRequest req = null;
			try
			{
				req = (HttpWebRequest)WebRequest.Create(url);
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				return "";
			}
			var enc = Encoding.UTF8;
			// The form parameters are expected to be URL-encoded already; here they are only
			// turned into UTF-8 bytes.
			byte[] data = enc.GetBytes(rparams);
			req.KeepAlive = false;
			req.Method = "POST";
			req.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
			// ContentLength has to be set before GetRequestStream is called, because it must match
			// the bytes written.
			req.ContentLength = data.Length;
			req.AllowAutoRedirect = true;
			req.MaximumAutomaticRedirections = 10;
			req.Timeout = (int)(new TimeSpan(0, 0, 15).TotalMilliseconds); // 15 Sek Timeout + HTTP Befehle
			req.UserAgent = userAgent; // set User-Agent allow change
			try
			{
				// The request stream is closed before GetResponse, which completes the upload.
				using (Stream osw = req.GetRequestStream())
				{
					osw.Write(data, 0, data.Length);
				}

				using (var resp = (HttpWebResponse)req.GetResponse())
				{
					using (Stream stream = resp.GetResponseStream())
					{
						using (var sr = new StreamReader(stream, enc))
						{
							// The response is decoded as UTF-8, unlike GetHtmlPage, which uses
							// code page 1252.
							sRetVal = sr.ReadToEnd();
						}
					}
				}
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				sRetVal = "";
			}

			return sRetVal;
		}
	}
}
