/*
 * A TextBox whose Enter key triggers SendChat rather than normal text handling.
 */
using System.Windows.Forms;
namespace MinoVia
{
	public class CustomizedTextBox : System.Windows.Forms.TextBox
	{
		protected override bool ProcessCmdKey(ref Message m, Keys k)
		{
			// 256 is WM_KEYDOWN; returning true consumes the Enter key.
			if(m.Msg==256 && k==Keys.Enter )
			{
				GlobalInst.vfMultiPlayer.SendChat();
				return true;
			}
			else
			{
				return base.ProcessCmdKey(ref m,k);
			}

		}
	}
}
