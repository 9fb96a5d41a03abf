/*
 * Fetches a web page as UTF-8 text with two-second timeouts, and opens a link with the system's
 * default handler, falling back to Internet Explorer under Program Files when none is registered.
 */
using System;
using System.Net;
using System.IO;
using System.Text;

namespace DrareLio.Tools
{
	/// <summary>
	/// Summary description for HttpHelper.
	/// </summary>
	class HttpHelper
	{
		public HttpHelper()
		{
		}

		public static string GetPageContent (string httpAddress, int lengthLimit)
		{
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			Stream responseStream = null;
			StreamReader responseStreamReader = null;
			string Result = "";

			try
			{
				request = (HttpWebRequest) WebRequest.Create (httpAddress);
				request.Timeout = 2000;
				request.ReadWriteTimeout = 2000;
				response = (HttpWebResponse) request.GetResponse ();

				// A positive lengthLimit rejects responses whose declared length is unknown (zero
				// or -1) or larger than the limit, returning an empty string; zero or less reads
				// any size.
				if (lengthLimit > 0)
				{
					if ((response.ContentLength > lengthLimit) || (response.ContentLength <= 0))
						return Result;
				}

				responseStream = response.GetResponseStream ();
				responseStreamReader = new StreamReader (responseStream, Encoding.UTF8);
				Result = responseStreamReader.ReadToEnd();

				return Result;
			}
			finally
			{
				// Closing in reverse order of opening releases the connection even when
				// GetResponse or reading throws; the exception itself still reaches the caller.
				if (responseStreamReader != null) responseStreamReader.Close();
				if (responseStream != null) responseStream.Close();
				if (response != null) response.Close();
			}
		}

		public static void OpenInBrowser (string link)
		{
			try
			{
				System.Diagnostics.Process.Start(link);
			}
			catch (System.ComponentModel.Win32Exception)
			{
				// No default browser set 
				string progFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
				string defaultBrowserPath = Path.Combine(progFilesPath, @".\Internet Explorer\IEXPLORE.EXE");
				try
				{
					System.Diagnostics.Process.Start(defaultBrowserPath, link);
				}
				catch
				{
					// no Internet Explorer either: give up as below
				}
			}
			catch
			{
			}
		}
	}
}
