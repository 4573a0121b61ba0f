using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GW_7433D_Utility
{
	public partial class Form_Main : System.Windows.Forms.Form
	{
		private bool Calculate(out int TotalByteFrom9to15)
		{
			int i, j, k;
			int SumTotalDI_Byte=0, SumTotalDO_Byte=0, SumTotalAI_Channel=0, SumTotalAO_Channel=0;
			TotalByteFrom9to15 = 0;
 
			for (i = 0; i <= tree_GW7433D.Combo_DeviceAmount.SelectedIndex; i++) 
			{
				tree_GW7433D.CANopenDevice[i].PDODIByte = 0;
				tree_GW7433D.CANopenDevice[i].PDOAIChannel = 0;

				tree_GW7433D.CANopenDevice[i].TxPDO_Cnt = (ushort)tree_GW7433D.CANopenDevice[i].List_TxPDO.Items.Count;
				for(j = 0; j < tree_GW7433D.CANopenDevice[i].TxPDO_Cnt; j++)	// Calculate by TxPDO
				{
					int TPDO_Para = (ushort)tree_GW7433D.CANopenDevice[i].List_TxPDO.Items[j].SubItems[3].Tag;
					for(k = 0; k < TPDO_Para; k++)
					{
						int TPDO_Data=(byte)tree_GW7433D.CANopenDevice[i].List_TxPDO.Items[j].SubItems[4+k].Tag;
						switch(TPDO_Data)
						{
							case 1:
								tree_GW7433D.CANopenDevice[i].PDODIByte++;
								break;
							case 2:
								tree_GW7433D.CANopenDevice[i].PDOAIChannel++;
								k = k + 1;
								break;
							case 4:
								tree_GW7433D.CANopenDevice[i].PDOAIChannel = tree_GW7433D.CANopenDevice[i].PDOAIChannel + 2;
								k = k + 3;
								break;
							case 5:
								tree_GW7433D.CANopenDevice[i].PDOAIChannel++;
								break;
						}
					}
				}
				
				tree_GW7433D.CANopenDevice[i].PDODOByte = 0;
				tree_GW7433D.CANopenDevice[i].PDOAOChannel = 0;
				
				tree_GW7433D.CANopenDevice[i].RxPDO_Cnt = (ushort)tree_GW7433D.CANopenDevice[i].List_RxPDO.Items.Count;
				for(j = 0; j < tree_GW7433D.CANopenDevice[i].RxPDO_Cnt; j++)	// Calculate by RxPDO
				{
					int RPDO_Para=(ushort)tree_GW7433D.CANopenDevice[i].List_RxPDO.Items[j].SubItems[3].Tag;
					for(k = 0; k < RPDO_Para; k++)
					{						
						int RPDO_Data=(byte)tree_GW7433D.CANopenDevice[i].List_RxPDO.Items[j].SubItems[4+k].Tag;
						switch(RPDO_Data)
						{
							case 0:
								tree_GW7433D.CANopenDevice[i].PDODOByte++;
								break;
							case 3:
								tree_GW7433D.CANopenDevice[i].PDOAOChannel++;
								k = k + 1;
								break;
							case 4:
								tree_GW7433D.CANopenDevice[i].PDOAOChannel = tree_GW7433D.CANopenDevice[i].PDOAOChannel + 2;												
								k = k + 3;
								break;
							case 5:
								tree_GW7433D.CANopenDevice[i].PDOAOChannel++;
								break;
						}						
					}
				}

				
				tree_GW7433D.CANopenDevice[i].SDODIByte = 0;
				tree_GW7433D.CANopenDevice[i].SDOAIChannel = 0;
				
				tree_GW7433D.CANopenDevice[i].TxSDO_Cnt = (ushort)tree_GW7433D.CANopenDevice[i].List_TxSDO.Items.Count;
				for(j = 0; j < tree_GW7433D.CANopenDevice[i].TxSDO_Cnt; j++)	// Calculate by TxSDO
				{
					int TSDO_Data=(byte)tree_GW7433D.CANopenDevice[i].List_TxSDO.Items[j].SubItems[3].Tag;
					switch(TSDO_Data)
					{
						case 1:
							tree_GW7433D.CANopenDevice[i].SDODIByte++;
							break;
						case 2:
							tree_GW7433D.CANopenDevice[i].SDOAIChannel++;
							break;
						case 4:
							tree_GW7433D.CANopenDevice[i].SDOAIChannel = tree_GW7433D.CANopenDevice[i].SDOAIChannel + 2;
							break;
						case 5:
							tree_GW7433D.CANopenDevice[i].SDOAIChannel++;
							break;
					}
				}
				
				tree_GW7433D.CANopenDevice[i].SDODOByte = 0;
				tree_GW7433D.CANopenDevice[i].SDOAOChannel = 0;
				
				tree_GW7433D.CANopenDevice[i].RxSDO_Cnt = (ushort)tree_GW7433D.CANopenDevice[i].List_RxSDO.Items.Count;
				for(j = 0; j < tree_GW7433D.CANopenDevice[i].RxSDO_Cnt; j++)	// Calculate by RxSDO
				{
					int RSDO_Data=(byte)tree_GW7433D.CANopenDevice[i].List_RxSDO.Items[j].SubItems[3].Tag;
					switch(RSDO_Data)
					{
						case 0:
							tree_GW7433D.CANopenDevice[i].SDODOByte++;
							break;
						case 3:
							tree_GW7433D.CANopenDevice[i].SDOAOChannel++;
							break;
						case 4:
							tree_GW7433D.CANopenDevice[i].SDOAOChannel=tree_GW7433D.CANopenDevice[i].SDOAOChannel + 2;	
							break;
						case 5:
							tree_GW7433D.CANopenDevice[i].SDOAOChannel++;
							break;
					}
				}				
				SumTotalDI_Byte = SumTotalDI_Byte + tree_GW7433D.CANopenDevice[i].PDODIByte + tree_GW7433D.CANopenDevice[i].SDODIByte;
				SumTotalDO_Byte = SumTotalDO_Byte + tree_GW7433D.CANopenDevice[i].PDODOByte + tree_GW7433D.CANopenDevice[i].SDODOByte;
				SumTotalAI_Channel = SumTotalAI_Channel + tree_GW7433D.CANopenDevice[i].PDOAIChannel + tree_GW7433D.CANopenDevice[i].SDOAIChannel;
				SumTotalAO_Channel = SumTotalAO_Channel + tree_GW7433D.CANopenDevice[i].PDOAOChannel + tree_GW7433D.CANopenDevice[i].SDOAOChannel;
			}			
			if(SumTotalDI_Byte > 768)
			{
				MessageBox.Show("DI number is over 768 bytes !", "Save Setting", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
			if(SumTotalDO_Byte > 768)
			{
				MessageBox.Show("DO number is over 768 bytes !", "Save Setting", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
			if(SumTotalAI_Channel > 1280)
			{
				MessageBox.Show("AI number is over 1280 channels !", "Save Setting", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
			if(SumTotalAO_Channel > 1280)
			{
				MessageBox.Show("AO number is over 1280 channels !", "Save Setting", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			//Calculate by Device

			for (i = 0; i <= tree_GW7433D.Combo_DeviceAmount.SelectedIndex; i++)
			{
				TotalByteFrom9to15 = TotalByteFrom9to15 + 1;			// COM Control BYTE
				TotalByteFrom9to15 = TotalByteFrom9to15 + 1;			// Device Control BYTE	

				for(j = 0; j < tree_GW7433D.CANopenDevice[i].TxPDO_Cnt; j++)	// Calculate by TxPDO
				{                                       
					TotalByteFrom9to15 = TotalByteFrom9to15 + 4;		// basic 4 bytes for one TxPDO without variables setting
					TotalByteFrom9to15 = TotalByteFrom9to15 + Convert.ToByte(tree_GW7433D.CANopenDevice[i].List_TxPDO.Items[j].SubItems[3].Text); //the bytes which variables setting amount
				}

				TotalByteFrom9to15 = TotalByteFrom9to15 + 1;					// Device RxPDO Control BYTE				

				for(j = 0; j < tree_GW7433D.CANopenDevice[i].RxPDO_Cnt; j++)	// Calculate by RxPDO
				{		
					TotalByteFrom9to15 = TotalByteFrom9to15 + 4;		// basic 4 bytes for one RxPDO without variables setting
					TotalByteFrom9to15 = TotalByteFrom9to15 + Convert.ToByte(tree_GW7433D.CANopenDevice[i].List_RxPDO.Items[j].SubItems[3].Text); //the bytes which variables setting amount
				}
				TotalByteFrom9to15 = TotalByteFrom9to15 + 1;					// Device TxSDO Control BYTE

				for(j = 0; j < tree_GW7433D.CANopenDevice[i].TxSDO_Cnt; j++) 		// Calculate by TxSDO
				{
					TotalByteFrom9to15 = TotalByteFrom9to15 + 3;		// basic 3 bytes for one TxSDO without variables setting

					if( (byte)tree_GW7433D.CANopenDevice[i].List_TxSDO.Items[j].SubItems[3].Tag == 2 )	// its data type is Int16
					{
						TotalByteFrom9to15 = TotalByteFrom9to15 + 2;
					}
					else
					{
						TotalByteFrom9to15 = TotalByteFrom9to15 + 1;
					}
				}

				TotalByteFrom9to15 = TotalByteFrom9to15 + 1;					// Device RxSDO Control BYTE				

				for(j = 0; j < tree_GW7433D.CANopenDevice[i].RxSDO_Cnt; j++)	// Calculate by RxSDO				
				{
					TotalByteFrom9to15 = TotalByteFrom9to15 + 3;		// basic 3 bytes for one RxSDO without variables setting

					if( (byte)tree_GW7433D.CANopenDevice[i].List_RxSDO.Items[j].SubItems[3].Tag == 3 )	// its data type is Int16
					{
						TotalByteFrom9to15 = TotalByteFrom9to15 + 2;
					}
					else
					{
						TotalByteFrom9to15 = TotalByteFrom9to15 + 1;
					}
				}
			}

			if(MAX_DEVICE == 20)
			{
				if(TotalByteFrom9to15 > (MAX_DEVICE*200))
				{
					MessageBox.Show("Messages number are over range !", "Save Setting", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
				}
			}
			else if(TotalByteFrom9to15 > (1750))
			{
				MessageBox.Show("Messages number are over range !", "Save Setting", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
			return true;
		}
	}
}
