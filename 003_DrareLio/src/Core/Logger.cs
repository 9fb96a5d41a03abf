/*
 * Appends or writes timestamped lines to a text file, opening and closing it on every Write call.
 */
using System;
using System.IO;

namespace DrareLio.Core
{
	/// <summary>
	/// Summary description for Logger.
	/// </summary>
	class Logger
	{
		string _filename = "";
		bool _append = true;

		public Logger(string filename, bool append)
		{

			_filename = filename;
			_append = append;
		}

		public void Write (string message)
		{
			StreamWriter writer = null;

			// With append false, every Write recreates the file, so it keeps only the latest
			// message.
			if (_append)
				writer = File.AppendText (_filename);
			else
				writer = File.CreateText (_filename);

			DateTime curTime = System.DateTime.Now;
			writer.WriteLine ("{0} {1}   {2}", curTime.ToShortDateString(), curTime.ToShortTimeString(), message);
			writer.Close();
		}
	}
}
