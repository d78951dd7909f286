/*
 * Drives Form1 on files that LayFile builds in the temp folder. OpenFile fills the tree and grid,
 * and edits go through the grid's editing control. Saved output is read back with binXML.Reader or
 * compared byte for byte. Tree, Grid and Dump flatten each structure into one string, so a single
 * Assert checks all of it.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

namespace SettingsEditor.Tests
{
	// One class: binXML and settings.ini are shared, so these tests don't run side by side
	public class Form1Tests
	{
		/// <summary>
		/// This is how Dump prints the units that LayFile lays down: a unit prints as
		/// name=value[...] with a space after each item, and an attribute prints as name=value.
		/// </summary>
		const string Units = "Settings=root[Video=high[Shadows=on[quality=2 ] width=1280 height=720 ] Audio=loud[volume=80 ] version=1 ]";

		[Fact]
		public void OpenShowsUnitsInTreeAndSelectedUnitInGrid()
		{
			string path = LayFile(false);
			using (Form1 form = new Form1())
			{
				form.Show();
				form.OpenFile(path);

				TreeNode root = form.treeView1.Nodes[0];
				// Only units become tree nodes; attributes such as version and width appear only
				// in the grid.
				Assert.Equal("Settings(Video(Shadows())Audio())", Tree(form.treeView1.Nodes));
				Assert.Same(root, form.treeView1.SelectedNode);
				// The first row is the selected unit's own name and value, followed by its
				// attributes; nested units like Video get no row.
				Assert.Equal("Settings=root;version=1;", Grid(form));

				form.treeView1.SelectedNode = root.Nodes[0];
				Assert.Equal("Video=high;width=1280;height=720;", Grid(form));
			}
		}

		[Fact]
		public void EditedValuesAreSavedInTheSameLayout()
		{
			string path = LayFile(false), saved = path + ".saved";
			using (Form1 form = new Form1())
			{
				form.Show();
				form.OpenFile(path);
				form.treeView1.SelectedNode = form.treeView1.Nodes[0].Nodes[0];
				Edit(form.dataGridView1, 0, "low");
				Edit(form.dataGridView1, 2, "1080");
				// Selecting another unit and then coming back rebuilds the grid from the node's
				// lists, so the check shows the edits reached the shared string arrays and not
				// just the cells.
				form.treeView1.SelectedNode = form.treeView1.Nodes[0];
				form.treeView1.SelectedNode = form.treeView1.Nodes[0].Nodes[0];
				Assert.Equal("Video=low;width=1280;height=1080;", Grid(form));

				// Saving twice checks that a second save, built from fresh lists, still writes the
				// edited values.
				form.SaveFile(saved);
				form.SaveFile(saved);
			}
			binXML.Init();
			Assert.Equal(Units.Replace("high", "low").Replace("720", "1080"), Dump(binXML.Reader(saved)));
		}

		[Fact]
		public void DefinitiveEditionFileKeepsItsPrefix()
		{
			string ini = Path.Combine(Path.GetDirectoryName(typeof(binXML).Assembly.Location), "settings.ini");
			string path = LayFile(true), saved = path + ".saved";
			ManageINI.ManageINI.WritePrivateProfileString("GlobalSettings", "Mode", "1", ini);
			try
			{
				using (Form1 form = new Form1())
				{
					form.Show();
					form.OpenFile(path);
					form.SaveFile(saved);
				}
				// With Mode 1 and a prefixed file, opening and then saving leaves every byte as it
				// was.
				Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(saved));
			}
			finally
			{
				ManageINI.ManageINI.WritePrivateProfileString("GlobalSettings", "Mode", "0", ini);
			}
		}

		static void Edit(DataGridView grid, int row, string value)
		{
			// Column 1 is the Value column, since column 0 is read-only; EndEdit commits the text,
			// which raises CellValueChanged.
			grid.CurrentCell = grid.Rows[row].Cells[1];
			grid.BeginEdit(true);
			grid.EditingControl.Text = value;
			grid.EndEdit();
		}

		static string Tree(TreeNodeCollection nodes)
		{
			string text = "";
			foreach (TreeNode node in nodes)
			{
				text += node.Text + "(" + Tree(node.Nodes) + ")";
			}
			return text;
		}

		static string Grid(Form1 form)
		{
			string text = "";
			foreach (DataGridViewRow row in form.dataGridView1.Rows)
			{
				text += row.Cells[0].Value + "=" + row.Cells[1].Value + ";";
			}
			return text;
		}

		static string Dump(ArrayList array)
		{
			string[] sArray = (string[])array[0];
			string text = sArray[0] + "=" + sArray[1];
			if (sArray[2] == "True")
			{
				text += "[";
				for (int i = 1; i < array.Count; i++)
				{
					text += Dump((ArrayList)array[i]) + " ";
				}
				text += "]";
			}
			return text;
		}

		// Lays down the units of Units in the layout that HEADER, TABL and ADDR read,
		// the table's strings in the order that TABL.Writer writes them
		static string LayFile(bool prefix)
		{
			MemoryStream table = new MemoryStream(), addr = new MemoryStream();
			BinaryWriter tw = new BinaryWriter(table), aw = new BinaryWriter(addr);
			Hashtable offsets = new Hashtable();
			foreach (string str in ("Settings root Video high Shadows on quality 2 width 1280 height 720 " +
				"Audio loud volume 80 version 1").Split(' '))
			{
				tw.Write((byte)0); tw.Write(4); tw.Write(0);
				// Each offset is taken after the lead-in of one byte and two ints, so it points at
				// the string's first byte; units refer to strings by these offsets.
				offsets[str] = (int)table.Position;
				tw.Write(Encoding.ASCII.GetBytes(str));
			}
			tw.Write((byte)0); tw.Write(0); tw.Write(0);
			// Writes one unit: its name and value offsets, its id, the ids of its nested units,
			// the count of name/value pairs, then each attribute's name and value offsets.
			Action<string, string, int, int[], string[]> unit = (name, value, id, nested, attributes) =>
			{
				aw.Write((int)offsets[name]); aw.Write((int)offsets[value]); aw.Write(id);
				aw.Write(nested.Length);
				foreach (int n in nested) aw.Write(n);
				aw.Write(attributes.Length / 2);
				foreach (string str in attributes) aw.Write((int)offsets[str]);
			};
			aw.Write(0); aw.Write(1); aw.Write(1); aw.Write(0);
			// Ids 0 to 3 follow the order of these calls, so {1, 3} makes Video and Audio the
			// nested units of Settings, and {2} puts Shadows under Video.
			unit("Settings", "root", 0, new[] { 1, 3 }, new[] { "version", "1" });
			unit("Video", "high", 1, new[] { 2 }, new[] { "width", "1280", "height", "720" });
			unit("Shadows", "on", 2, new int[0], new[] { "quality", "2" });
			unit("Audio", "loud", 3, new int[0], new[] { "volume", "80" });

			string path = Path.GetTempFileName();
			using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
			{
				if (prefix) { bw.Write(new byte[16]); bw.Write(0xFF); }
				bw.Write(4); bw.Write(Encoding.ASCII.GetBytes("Test")); bw.Write((byte)0);
				bw.Write(7); bw.Write(Encoding.ASCII.GetBytes("a/b.xml")); bw.Write((byte)0); bw.Write((byte)4);
				bw.Write((int)addr.Length); bw.Write((int)table.Length); bw.Write(4); bw.Write(0);
				bw.Write(table.ToArray());
				bw.Write(addr.ToArray());
			}
			return path;
		}
	}
}
