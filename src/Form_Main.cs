using System;
using System.Windows.Forms;

namespace GW_7433D_Utility
{
	public partial class Form_Main : System.Windows.Forms.Form
	{
		public const int MAX_DEVICE = 20;
		public Gateway_Setting tree_GW7433D;

		public Form_Main()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			tree_GW7433D = new Gateway_Setting(MAX_DEVICE);
			tree_GW7433D.SetBounds(0, 0, 1100, 436);
			Controls.AddRange(new Control[] { tree_GW7433D });
			ClientSize = new System.Drawing.Size(1100, 478);
			Text = "Gateway Utility";
		}

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new Form_Main());
		}
	}
}
