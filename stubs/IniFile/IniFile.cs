// Stand-in for the outside INI-file library (namespaces System.IniFiles and Ini) that the program
// uses for its settings files and the engine's filter chain files. It reads and writes the file
// the way Windows' private profile calls do: sections and keys match without regard to case, a
// missing file, section or key gives the default, and each write goes to disk at once.
using System;
using System.Collections.Generic;
using System.IO;

namespace System.IniFiles
{
	public class IniFile
	{
		private string _path;

		public IniFile(string path)
		{
			_path = path;
		}

		public string GetString(string section, string key, string defaultValue)
		{
			List<string> lines = ReadLines();
			int index = FindKey(lines, section, key);
			if (index < 0)
				return defaultValue;
			string line = lines[index];
			return line.Substring(line.IndexOf('=') + 1).Trim();
		}

		public void WriteString(string section, string key, string value)
		{
			List<string> lines = ReadLines();
			int index = FindKey(lines, section, key);
			if (index >= 0)
			{
				lines[index] = key + "=" + value;
			}
			else
			{
				int start = FindSection(lines, section);
				if (start < 0)
				{
					lines.Add("[" + section + "]");
					lines.Add(key + "=" + value);
				}
				else
				{
					// The new key goes after the section's last entry.
					int end = start + 1;
					while (end < lines.Count && !IsSection(lines[end]))
						end++;
					while (end > start + 1 && lines[end - 1].Trim() == "")
						end--;
					lines.Insert(end, key + "=" + value);
				}
			}
			File.WriteAllLines(_path, lines.ToArray());
		}

		private List<string> ReadLines()
		{
			if (!File.Exists(_path))
				return new List<string>();
			return new List<string>(File.ReadAllLines(_path));
		}

		private static bool IsSection(string line)
		{
			line = line.Trim();
			return line.StartsWith("[") && line.EndsWith("]");
		}

		private static int FindSection(List<string> lines, string section)
		{
			for (int i = 0; i < lines.Count; i++)
			{
				string line = lines[i].Trim();
				if (IsSection(line) && String.Compare(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase) == 0)
					return i;
			}
			return -1;
		}

		private static int FindKey(List<string> lines, string section, string key)
		{
			int start = FindSection(lines, section);
			if (start < 0)
				return -1;
			for (int i = start + 1; i < lines.Count && !IsSection(lines[i]); i++)
			{
				int equals = lines[i].IndexOf('=');
				if (equals > 0 && String.Compare(lines[i].Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase) == 0)
					return i;
			}
			return -1;
		}
	}
}

namespace Ini
{
	// Imported by the screens beside System.IniFiles; nothing in it is called.
}
