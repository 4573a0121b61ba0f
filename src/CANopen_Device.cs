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

		public CANopen_Device(int DeviceNo) : base("Device " + DeviceNo)
		{
			List_TxPDO = AddList("TxPDO", 4, 4, true);
			List_RxPDO = AddList("RxPDO", 552, 4, true);
			List_TxSDO = AddList("TxSDO", 4, 164, false);
			List_RxSDO = AddList("RxSDO", 552, 164, false);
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
			Controls.AddRange(new Control[] { Label_Caption, List });
			return List;
		}
	}
}
