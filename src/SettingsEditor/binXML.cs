/*
 * Static entry point that runs the three section handlers in file order over one stream: header,
 * string table, then address tree. Init must run first; it reads Mode from settings.ini beside the
 * executable, which switches the header layout.
 */
using System.Collections;
using System.Data;
using System.IO;
using System.Text;

namespace WindowsFormsApplication1
{
	public static class binXML
	{
		private static HEADER classHEADER = null;
		private static TABL classTABL = null;
		private static ADDR classADDR = null;

		private static ArrayList array = null;
		private static Encoding enc = Encoding.Unicode;
		private static DataSet dtSet = new DataSet();

		public static int mode = 0;

		public static void Init()
		{
			classHEADER = new HEADER();
			classTABL = new TABL();
			classADDR = new ADDR();
			array = new ArrayList();

			string fullname = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			mode = (int)ManageINI.ManageINI.GetPrivateProfileInt("GlobalSettings", "Mode", "", fullname + "/settings.ini");

			classADDR.Init();
		}

		/// <summary>
		/// ReaderClass for xml-file of MAFIA2
		/// </summary>
		/// <param name="filePath">Load of path</param>
		/// <returns>ArrayList of the read units</returns>
		public static ArrayList Reader(string filePath)
		{
			using (FileStream fs = new FileStream(filePath, FileMode.Open))
				using (BinaryReader br = new BinaryReader(fs, enc))
				{
					classHEADER.Reader(br, fs);
					classTABL.Reader_1(br, fs);
					// Units are appended to the static list made in Init, so calling Init again
					// gives a fresh list.
					classADDR.Reader(array, br, fs);

					return array;
				}
		}
		public static int Writer(string filePath, System.Collections.ArrayList array)
		{
			using (FileStream fs = new FileStream(filePath, FileMode.Create))
				using (BinaryWriter bw = new BinaryWriter(fs, enc))
				{
					classHEADER.Writer(filePath, bw, fs);
					// TABL.Writer must precede ADDR.Writer: it patches the header's size field and
					// turns string arrays into the offset arrays ADDR writes.
					classTABL.Writer(array, bw, fs);
					classADDR.Writer(array, bw, fs);
				}
			return 0;
		}
	}
}
