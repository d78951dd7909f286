/*
 * Small INI reader and writer working on all lines of a file: a line starting with "[" sets the
 * current section, with its first and last characters stripped, and an "=" splits a key line,
 * dropping one space before it from the key. Lookups stop at the first matching section and key,
 * and the three profile methods swallow every exception.
 */
using System;
using System.IO;
using System.Text;

namespace ManageINI
{
	public class ManageINI
	{
		/// <summary>
		/// Returns the value parsed as uint, or 0 when the key is missing, the value isn't a number
		/// or the file can't be read; for "Mode = 1" under [GlobalSettings] the key becomes "Mode"
		/// and " 1" parses to 1.
		/// </summary>
		static public uint GetPrivateProfileInt(string AppName, string EntryName, string Default, string FileName)
		{
			string s = null;
			string TempAppName = null;
			string TempEntryName = null;
			uint value = 0;
			int result = 0;
			try
			{
				string[] na = File.ReadAllLines(FileName);
				for(int l=0; l<na.Length; l++)
				{
					s = na[l];
					if(s == null) continue;
					if(s == "") continue;
					if (s.Substring(0,1) == "[")
					{
						TempAppName = s.Substring(1,(s.Length-2));
						continue;
					}
					for(int i=0; i<s.Length; i++)
					{
						string st = s.Substring(i,1);
						if (st == "=")
						{
							if(s.Substring(i-1,1) == " ") TempEntryName = s.Substring(0,i-1);
							else                          TempEntryName = s.Substring(0,i);
							if(TempEntryName == EntryName && TempAppName == AppName)
							{
								value = Convert.ToUInt32(s.Substring(i+1,s.Length-i-1));
								if ( value.ToString().Length > 0 && value.ToString().Substring(0,1) == " ") value = Convert.ToUInt32( value.ToString().Substring(1,value.ToString().Length-1) );
								result = 1;
								break;
							}
						}
					}
					if (result == 1) break;
				}
				return value;
			}
			catch
			{
				return 0;
			}
		}
		/// <summary>
		/// Returns the text after "=" with one leading space removed, or null when the key is not
		/// found or on any error.
		/// </summary>
		static public string GetPrivateProfileString(string AppName, string EntryName, string Default, string FileName)
		{
			string s = null;
			string TempAppName = null;
			string TempEntryName = null;
			string value = null;
			int   result = 0;
			try
			{
				string[] na = File.ReadAllLines(FileName);
				for(int l=0; l<na.Length; l++)
				{
					s = na[l];
					if(s == null) continue;
					if(s == "") continue;
					if (s.Substring(0,1) == "[")
					{
						TempAppName = s.Substring(1,(s.Length-2));
						continue;
					}
					for(int i=0; i<s.Length; i++)
					{
						string st = s.Substring(i,1);
						if (st == "=")
						{
							if(s.Substring(i-1,1) == " ") TempEntryName = s.Substring(0,i-1);
							else                          TempEntryName = s.Substring(0,i);
							if(TempEntryName == EntryName && TempAppName == AppName)
							{
								value = s.Substring(i+1,s.Length-i-1);
								if ( value.Length > 0 && value.Substring(0,1) == " ") value = value.Substring(1,value.Length-1);
								result = 1;
								break;
							}
						}
					}
					if (result == 1) break;
				}
				return value;
			}
			catch
			{
				return null;
			}
		}
		static public void WritePrivateProfileString(string AppName, string EntryName, string Value, string FileName)
		{
			string s = null;
			string TempAppName = null;
			string TempEntryName = null;
			try
			{
				// All lines are read before the StreamWriter opens the file, because opening it
				// with append false truncates it.
				string[] na = File.ReadAllLines(FileName);
				StreamWriter sw = new StreamWriter(FileName, false, new UTF8Encoding(false));
				for(int l=0; l<na.Length; l++)
				{
					s = na[l];
					if(s == null) continue;
					if(s == "") { sw.WriteLine(s); continue; }
					if (s.Substring(0,1) == "[")
					{
						s = s.Substring(1,(s.Length-2));
						TempAppName = s;

						sw.WriteLine("[" + s + "]");
						continue;
					}
					for(int i=0; i<s.Length; i++)
					{
						string st = s.Substring(i,1);
						if (st == "=")
						{
							if(i > 0 && s.Substring(i-1,1) == " ") TempEntryName = s.Substring(0,i-1);
							else                                   TempEntryName = s.Substring(0,i);
							// Only an existing key is replaced, and it is rewritten without spaces
							// around "="; a key not present is not added.
							if(TempEntryName == EntryName && TempAppName == AppName)
							{
								sw.WriteLine(TempEntryName + "=" + Value);
							}
							else
							{
								sw.WriteLine(s);
							}
							break;
						}
					}
					// Lines without "=" are copied unchanged; key lines were already written in
					// the loop above.
					if(s.IndexOf("=") < 0) sw.WriteLine(s);
				}
				sw.Close();
				sw.Dispose();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Each section header is followed by an extra newline, giving a blank line, and every
		/// section writes EntryName.GetLength(1) entries from its row of both arrays.
		/// </summary>
		static public void CreateINI(string[] AppName, string[,] EntryName, string[,] Value, string FileName)
		{
			using (StreamWriter fs = new StreamWriter(FileName))
			for(int a=0; a<AppName.Length; a++)
			{
				fs.WriteLine("[" + AppName[a] + "]" + "\n");
				for(int e=0; e<EntryName.GetLength(1); e++)
				{
					fs.WriteLine(EntryName[a,e] + "=" + Value[a,e]);
				}
			}
		}
	}
}
