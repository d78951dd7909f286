using System;
using System.Collections;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Stays null until a file has been read; Save stays disabled until then, and Save starts
		/// its dialog on this path.
		/// </summary>
		private string openPath = null;

		public Form1()
		{
			InitializeComponent();
		}

		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				OpenFile(openFileDialog1.FileName);
			}
		}

		/// <summary>
		/// Reads the xml-file of MAFIA2 and shows its units in the tree
		/// </summary>
		internal void OpenFile(string filePath)
		{
			// Init comes before every Reader call, here and in the tests.
			binXML.Init();
			ArrayList array = binXML.Reader(filePath);
			// Set only after Reader returns, so a read that throws leaves the previous path, tree
			// and grid as they were.
			openPath = filePath;

			treeView1.Nodes.Clear();
			// The root unit is the only top node; SaveFile takes its data from Nodes[0].Tag.
			treeView1.Nodes.Add(UnitNode(array));
			saveToolStripMenuItem.Enabled = true;
			// Selecting the root fires AfterSelect, which fills the grid.
			treeView1.SelectedNode = treeView1.Nodes[0];
		}

		//---------------------------------------------------------------------
		// Item 0 of a unit is its string[] {name, value, "True"}; each further
		// item is the list of a nested unit ("True") or of an attribute ("False")
		//---------------------------------------------------------------------
		private TreeNode UnitNode(ArrayList array)
		{
			TreeNode node = new TreeNode(((string[])array[0])[0]);
			// The node keeps the unit's own list, so grid edits change the same string arrays that
			// SaveFile later reads.
			node.Tag = array;
			for (int i = 1; i < array.Count; i++)
			{
				ArrayList arrSub = (ArrayList)array[i];
				// Attributes get no node; they show only in the grid of their unit.
				if (((string[])arrSub[0])[2] == "True")
				{
					node.Nodes.Add(UnitNode(arrSub));
				}
			}
			return node;
		}

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			ArrayList array = (ArrayList)e.Node.Tag;
			dataGridView1.Rows.Clear();
			// Row 0 is the unit's own name and value; its attributes follow.
			AddRow((string[])array[0]);
			for (int i = 1; i < array.Count; i++)
			{
				string[] sArray = (string[])((ArrayList)array[i])[0];
				if (sArray[2] == "False")
				{
					AddRow(sArray);
				}
			}
		}

		private void AddRow(string[] sArray)
		{
			DataGridViewRow row = new DataGridViewRow();
			row.CreateCells(dataGridView1, sArray[0], sArray[1]);
			// The row holds the unit list's own array, not a copy of it.
			row.Tag = sArray;
			dataGridView1.Rows.Add(row);
		}

		private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
			((string[])row.Tag)[1] = Convert.ToString(row.Cells[1].Value);
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			saveFileDialog1.FileName = openPath;
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				SaveFile(saveFileDialog1.FileName);
			}
		}

		/// <summary>
		/// Writes the units back in the xml-file of MAFIA2
		/// </summary>
		internal void SaveFile(string filePath)
		{
			// Units are numbered depth-first from 0: the test file gives Settings 0, Video 1,
			// Shadows 2, Audio 3.
			int id = 0;
			ArrayList array = new ArrayList();
			// The root unit's list goes to Writer inside an outer list.
			array.Add(WriterUnit((ArrayList)treeView1.Nodes[0].Tag, ref id));
			binXML.Writer(filePath, array);
		}

		//---------------------------------------------------------------------
		// TABL.Writer replaces the string[] of the lists that it is handed,
		// so each Save takes new lists with {name, value, "True"/"False", id}
		//---------------------------------------------------------------------
		private ArrayList WriterUnit(ArrayList array, ref int id)
		{
			string[] sArray = (string[])array[0];
			ArrayList arrayCopy = new ArrayList();
			// The unit takes its id before its nested units take theirs.
			arrayCopy.Add(new string[] { sArray[0], sArray[1], sArray[2], (id++).ToString() });
			for (int i = 1; i < array.Count; i++)
			{
				ArrayList arrSub = (ArrayList)array[i];
				sArray = (string[])arrSub[0];
				if (sArray[2] == "True")
				{
					arrayCopy.Add(WriterUnit(arrSub, ref id));
				}
				else
				{
					ArrayList arraySon = new ArrayList();
					// Attributes always get id "0" and do not use up a number.
					arraySon.Add(new string[] { sArray[0], sArray[1], sArray[2], "0" });
					arrayCopy.Add(arraySon);
				}
			}
			return arrayCopy;
		}
	}
}
