/*
 * Holds the device setting panel, a Save Setting button and a message label. A click runs
 * Calculate and shows the byte total it returns, or blanks the label when it returns false.
 */
using System;
using System.Windows.Forms;

namespace GW_7433D_Utility
{
	public partial class Form_Main : System.Windows.Forms.Form
	{
		public const int MAX_DEVICE = 20;
		public Gateway_Setting tree_GW7433D;
		public Button Button_SaveSetting;
		public Label Label_Messages;

		public Form_Main()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			tree_GW7433D = new Gateway_Setting(MAX_DEVICE);
			tree_GW7433D.SetBounds(0, 0, 1100, 436);
			Button_SaveSetting = new Button();
			Button_SaveSetting.Text = "Save Setting";
			Button_SaveSetting.SetBounds(8, 444, 100, 26);
			Button_SaveSetting.Click += new EventHandler(Button_SaveSetting_Click);
			Label_Messages = new Label();
			Label_Messages.SetBounds(116, 450, 300, 20);
			Controls.AddRange(new Control[] { tree_GW7433D, Button_SaveSetting, Label_Messages });
			ClientSize = new System.Drawing.Size(1100, 478);
			Text = "Gateway Utility";
		}

		private void Button_SaveSetting_Click(object sender, EventArgs e)
		{
			int TotalByteFrom9to15;
			Label_Messages.Text = Calculate(out TotalByteFrom9to15) ? "Messages: " + TotalByteFrom9to15 + " bytes" : "";
		}

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new Form_Main());
		}
	}
}
