/*
 * Drives the form through its controls: Open sets the device amount, Add types an entry and clicks
 * a page's Add button, and Click collects the captions of forms closed while a click runs. The
 * tests check the page count, how entries are stored, which entries are refused, and the Save
 * Setting label.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GW_7433D_Utility;
using Xunit;

public class Form_MainTests
{
	static Form_Main Open(int Amount)
	{
		Form_Main Form = new Form_Main();
		Form.Show();
		// Setting the index fires the amount handler, so Amount pages are shown.
		Form.tree_GW7433D.Combo_DeviceAmount.SelectedIndex = Amount - 1;
		return Form;
	}

	// Clicks a button and closes the message boxes it shows; returns their captions
	static List<string> Click(Button Target)
	{
		List<string> Captions = new List<string>();
		// A Windows Forms timer ticks on the UI thread, so it can only run while the click waits
		// in a modal loop; an empty list means nothing was closed.
		Timer Closer = new Timer();
		Closer.Interval = 50;
		Closer.Tick += delegate
		{
			foreach (Form Box in Application.OpenForms.Cast<Form>().ToList())
				if (!(Box is Form_Main)) { Captions.Add(Box.Text); Box.Close(); }
		};
		Closer.Start();
		Target.PerformClick();
		Closer.Stop();
		return Captions;
	}

	static List<string> Add(Form_Main Form, int Device, string List, string Entry)
	{
		CANopen_Device Page = Form.tree_GW7433D.CANopenDevice[Device];
		Form.tree_GW7433D.Tab_Device.SelectedTab = Page;
		Page.Text_Entry.Text = Entry;
		// Single throws unless the page has exactly one button with that text.
		return Click(Page.Controls.OfType<Button>().Single(b => b.Text == "Add " + List));
	}

	[Fact]
	public void Start_ShowsOnePagePerDevice()
	{
		Form_Main Form = Open(1);
		Assert.Equal(Form_Main.MAX_DEVICE, Form.tree_GW7433D.Combo_DeviceAmount.Items.Count);
		Assert.Single(Form.tree_GW7433D.Tab_Device.TabPages);
		Form.tree_GW7433D.Combo_DeviceAmount.SelectedIndex = 2;
		Assert.Equal(new[] { "Device 1", "Device 2", "Device 3" }, Form.tree_GW7433D.Tab_Device.TabPages.Cast<TabPage>().Select(p => p.Text));
		Form.Close();
	}

	[Fact]
	public void Entries_AreStoredAsCalculateReadsThem_AndUnreadableOnesRefused()
	{
		Form_Main Form = Open(1);
		CANopen_Device Device = Form.tree_GW7433D.CANopenDevice[0];
		Assert.Empty(Add(Form, 0, "TxPDO", "181 255 1 2 4 5"));
		Assert.Empty(Add(Form, 0, "RxSDO", "6401 1 3"));
		ListViewItem.ListViewSubItemCollection PDO = Device.List_TxPDO.Items[0].SubItems;
		// Subitem 3 is the inserted length: 1+2+4+1 bytes for types 1, 2, 4 and 5.
		Assert.Equal(new[] { "1", "181", "255", "8" }, PDO.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(s => s.Text));
		Assert.Equal((ushort)8, PDO[3].Tag);
		Assert.Equal(new byte[] { 1, 2, 2, 4, 4, 4, 4, 5 }, PDO.Cast<ListViewItem.ListViewSubItem>().Skip(4).Select(s => (byte)s.Tag));
		Assert.Equal((byte)3, Device.List_RxSDO.Items[0].SubItems[3].Tag);
		foreach (string Entry in new[] { "", "181 255", "181 255 x", "181 255 4 4 1" })
			Assert.Equal(new[] { "Add RxPDO" }, Add(Form, 0, "RxPDO", Entry));
		// An SDO entry needs exactly three fields, so four are refused even though all of them
		// parse.
		Assert.Equal(new[] { "Add TxSDO" }, Add(Form, 0, "TxSDO", "6401 1 2 2"));
		Assert.Empty(Device.List_RxPDO.Items);
		Assert.Empty(Device.List_TxSDO.Items);
		Form.Close();
	}

	[Fact]
	public void SaveSetting_ShowsMessageBytesOfAllDevices()
	{
		Form_Main Form = Open(2);
		Add(Form, 0, "TxPDO", "181 255 1 2 2");
		Add(Form, 0, "TxSDO", "6401 1 2");
		Add(Form, 1, "RxPDO", "201 255 0 3");
		Add(Form, 1, "RxSDO", "6411 1 3");
		Assert.Empty(Click(Form.Button_SaveSetting));
		Assert.Equal("Messages: 36 bytes", Form.Label_Messages.Text);
		Form.Close();
	}

	[Fact]
	public void SaveSetting_RefusesOverDIBytesAndOverMessages()
	{
		Form_Main Form = Open(1);
		for (int j = 0; j < 96; j++)		// 768 DI bytes
			Add(Form, 0, "TxPDO", "181 255 1 1 1 1 1 1 1 1");
		Assert.Empty(Click(Form.Button_SaveSetting));
		// The 97th entry adds one byte, 769 in all, and the test expects the Save Setting box and
		// a blank label.
		Add(Form, 0, "TxPDO", "181 255 1");
		Assert.Equal(new[] { "Save Setting" }, Click(Form.Button_SaveSetting));
		Assert.Equal("", Form.Label_Messages.Text);
		Form.Close();

		Form = Open(20);		// 20 x 5 control bytes + 323 x 12 + 6 x 4 = 4000 message bytes
		for (int j = 0; j < 323; j++)
			Add(Form, 0, "TxPDO", "181 255 0 0 0 0 0 0 0 0");
		for (int j = 0; j < 6; j++)
			Add(Form, 0, "TxSDO", "6401 1 0");
		Assert.Empty(Click(Form.Button_SaveSetting));
		// A seventh TxSDO is expected to push the total past 4000 bytes and be refused.
		Add(Form, 0, "TxSDO", "6401 1 0");
		Assert.Equal(new[] { "Save Setting" }, Click(Form.Button_SaveSetting));
		Form.Close();
	}
}
