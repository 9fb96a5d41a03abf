/*
 * Fetches a web page as UTF-8 text with two-second timeouts and an optional size cap, and opens a
 * link through the shell, falling back to Internet Explorer when that fails.
 */
using System;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.ComponentModel;

namespace DraneNia.Tools
{
	class HttpHelper
	{
		public static string GetPageContent(string httpAddress, int lengthLimit)
		{
			HttpWebRequest httpRequest = null;
			HttpWebResponse httpResponse = null;
			Stream stream = null;
			StreamReader streamReader = null;
			string contents = "";

			try
			{
				// Create the HttpWebRequest object.
				httpRequest = (HttpWebRequest)WebRequest.Create(httpAddress);
				// Both timeouts are in milliseconds: Timeout bounds getting the response,
				// ReadWriteTimeout bounds each read from the stream.
				httpRequest.Timeout = 2000;
				httpRequest.ReadWriteTimeout = 2000;
				httpResponse = (HttpWebResponse)httpRequest.GetResponse();

				long len = httpResponse.ContentLength;
				if (lengthLimit>0)
				{
					// With a positive limit, an unknown length (-1) or zero also yields an empty
					// string; limit 1000 with length 1500 returns "".
					if (len>lengthLimit || len<=0)
					{
						return contents;
					}
				}

				stream = httpResponse.GetResponseStream();
				streamReader = new StreamReader(stream, System.Text.Encoding.UTF8);
				contents = streamReader.ReadToEnd();
				return contents;
			}
			finally
			{
				// Runs on early return and on errors, which reach the caller since nothing is
				// caught.
				if (streamReader!=null) {streamReader.Close();}
				if (stream!=null) {stream.Close();}
				if (httpResponse!=null) {httpResponse.Close();};
			}
		}

		public static void OpenInBrowser(string link)
		{
			try
			{
				Process.Start(link);
			}
			catch (Win32Exception)
			{
				// Only a Win32Exception from the shell launch reaches this fallback; any other
				// failure is silently ignored below.
				string programFilesFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
				string iePath = System.IO.Path.Combine(programFilesFolder, @".\Internet Explorer\IEXPLORE.EXE");
				try
				{
					Process.Start(iePath, link);
				}
				catch
				{
					// no Internet Explorer either: give up as below
				}
			}
			catch
			{
				// Still no luck! Don't know what else to try
			}
		}

	}
}
