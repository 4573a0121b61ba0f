/*
 * Creates every device page up front and shows only as many as the amount box selects. Changing
 * the amount rebuilds the tab control from the start of the array.
 */
using System;
using System.Windows.Forms;

namespace GW_7433D_Utility
{
	// The gateway's configuration: the device amount and one page per device
	public class Gateway_Setting : Panel
	{
		public ComboBox Combo_DeviceAmount = new ComboBox();
		public CANopen_Device[] CANopenDevice;
		public TabControl Tab_Device = new TabControl();

		public Gateway_Setting(int MaxDevice)
		{
			Label Label_Amount = new Label();
			Label_Amount.Text = "Device Amount";
			Label_Amount.SetBounds(8, 11, 90, 20);
			Combo_DeviceAmount.DropDownStyle = ComboBoxStyle.DropDownList;
			Combo_DeviceAmount.SetBounds(100, 8, 60, 21);
			CANopenDevice = new CANopen_Device[MaxDevice];
			for (int i = 0; i < MaxDevice; i++)
			{
				CANopenDevice[i] = new CANopen_Device(i + 1);
				Combo_DeviceAmount.Items.Add(i + 1);
			}
			// The handler is attached before SelectedIndex is set, so setting it fires the handler
			// and shows Device 1.
			Combo_DeviceAmount.SelectedIndexChanged += new EventHandler(Combo_DeviceAmount_SelectedIndexChanged);
			Combo_DeviceAmount.SelectedIndex = 0;
			Tab_Device.SetBounds(0, 36, 1100, 400);
			Controls.AddRange(new Control[] { Label_Amount, Combo_DeviceAmount, Tab_Device });
		}

		private void Combo_DeviceAmount_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Removed pages stay in CANopenDevice and are added back when the amount grows; index
			// 2 shows Devices 1 to 3.
			Tab_Device.TabPages.Clear();
			for (int i = 0; i <= Combo_DeviceAmount.SelectedIndex; i++)
				Tab_Device.TabPages.Add(CANopenDevice[i]);
		}
	}
}
