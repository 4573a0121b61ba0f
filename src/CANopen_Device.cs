/*
 * Lays out one device tab with four entry lists and one shared entry box. Each list's Add button
 * parses the box into a row whose subitems carry data type codes in their Tag. A PDO row gets one
 * byte column per byte its types occupy, plus a computed length; an SDO row gets exactly one type
 * code.
 */
using System;
using System.Windows.Forms;

namespace GW_7433D_Utility
{
	// One CANopen device: its TxPDO, RxPDO, TxSDO and RxSDO entries and the counts of Calculate
	public class CANopen_Device : TabPage
	{
		public int PDODIByte, PDOAIChannel, PDODOByte, PDOAOChannel, SDODIByte, SDOAIChannel, SDODOByte, SDOAOChannel;
		public ushort TxPDO_Cnt, RxPDO_Cnt, TxSDO_Cnt, RxSDO_Cnt;
		public ListView List_TxPDO, List_RxPDO, List_TxSDO, List_RxSDO;
		/// <summary>
		/// All four Add buttons read this box, and it is never cleared, so the same entry can be
		/// added repeatedly.
		/// </summary>
		public TextBox Text_Entry = new TextBox();

		public CANopen_Device(int DeviceNo) : base("Device " + DeviceNo)
		{
			List_TxPDO = AddList("TxPDO", 4, 4, true);
			List_RxPDO = AddList("RxPDO", 552, 4, true);
			List_TxSDO = AddList("TxSDO", 4, 164, false);
			List_RxSDO = AddList("RxSDO", 552, 164, false);
			Label Label_Entry = new Label();
			Label_Entry.Text = "PDO: COB-ID Trans.Type Type...   SDO: Index SubIndex Type";
			Label_Entry.SetBounds(4, 324, 500, 16);
			Text_Entry.SetBounds(4, 342, 500, 20);
			Controls.AddRange(new Control[] { Label_Entry, Text_Entry });
		}

		private ListView AddList(string Caption, int X, int Y, bool IsPDO)
		{
			Label Label_Caption = new Label();
			Label_Caption.Text = Caption;
			Label_Caption.SetBounds(X, Y, 100, 16);
			ListView List = new ListView();
			List.View = View.Details;
			List.FullRowSelect = true;
			List.SetBounds(X, Y + 22, 540, 130);
			foreach (string Column in IsPDO ? new string[] { "No.", "COB-ID", "Trans. Type", "Length" } : new string[] { "No.", "Index", "SubIndex", "Type" })
				List.Columns.Add(Column, 40);
			for (int k = 0; IsPDO && k < 8; k++)
				List.Columns.Add("Byte " + k, 47);
			Button Button_Add = new Button();
			Button_Add.Text = "Add " + Caption;
			Button_Add.SetBounds(X + 440, Y - 4, 100, 24);
			// The button text, such as "Add TxPDO", becomes the caption of the error box.
			Button_Add.Click += delegate { AddEntry(List, IsPDO, Button_Add.Text); };
			Controls.AddRange(new Control[] { Label_Caption, List, Button_Add });
			return List;
		}

		// PDO: COB-ID, transmission type, then the data type code of each variable; SDO: index, subindex, data type code
		private void AddEntry(ListView List, bool IsPDO, string Caption)
		{
			string[] Field = Text_Entry.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			ListViewItem Item = new ListViewItem((List.Items.Count + 1).ToString());
			byte Type;
			bool Valid = Field.Length >= 3 && (IsPDO || Field.Length == 3);
			for (int j = 0; Valid && j < Field.Length; j++)
			{
				if (j < 2)
					Item.SubItems.Add(Field[j]);
				else if (Valid = byte.TryParse(Field[j], out Type))
					for (int k = IsPDO ? (Type == 4 ? 4 : Type == 2 || Type == 3 ? 2 : 1) : 1; k > 0; k--)
						Item.SubItems.Add(Type.ToString()).Tag = Type;
			}
			// Three subitems precede the byte columns at this point, so a count of 11 means eight
			// bytes; "181 255 4 4 1" reaches 12 and is refused.
			if (!Valid || Item.SubItems.Count > 11)		// a PDO holds 8 bytes at most
			{
				MessageBox.Show("Entry can't be read !", Caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			if (IsPDO)
			{
				ushort Length = (ushort)(Item.SubItems.Count - 3);
				// Length is boxed as ushort and the type codes as byte, so unboxing a Tag as any
				// other type throws.
				Item.SubItems.Insert(3, new ListViewItem.ListViewSubItem(Item, Length.ToString()) { Tag = Length });
			}
			List.Items.Add(Item);
		}
	}
}
