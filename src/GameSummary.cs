using System;
using System.Drawing;
using System.Windows.Forms;

using MinoVia.localhost;

namespace MinoVia
{
	/// <summary>
	/// Every player's score in each round played and in total, from the game server.
	/// </summary>
	public class GameSummary : System.Windows.Forms.Form
	{
		public int lX;
		public int lY;
		public int lMainX;
		public int lMainY;
		public int lMainWidth;
		public int lMainHeight;
		public int iGameOID;
		public System.Guid gPlayer;
		public int iRounds;
		public int iRound;
		public System.Windows.Forms.ListView lvwScores;
		public System.Windows.Forms.Button btnOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GameSummary()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvwScores = new System.Windows.Forms.ListView();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lvwScores
			// 
			this.lvwScores.FullRowSelect = true;
			this.lvwScores.Location = new System.Drawing.Point(10, 10);
			this.lvwScores.Name = "lvwScores";
			this.lvwScores.Size = new System.Drawing.Size(460, 200);
			this.lvwScores.TabIndex = 0;
			this.lvwScores.View = System.Windows.Forms.View.Details;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(370, 220);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 36);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// GameSummary
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(480, 266);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lvwScores);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GameSummary";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Game Summary";
			this.Load += new System.EventHandler(this.GameSummary_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void GameSummary_Load(object sender, System.EventArgs e)
		{
			this.Location = new Point(lMainX + (lMainWidth - this.Width) / 2, lMainY + (lMainHeight - this.Height) / 2);
			int iCount = 0;
			string[] arrPlayerNames = null;
			string[] arrPlayerScores = null;
			string[] arrPlayerOID = null;
			string[][] arrRound = new string[5][];
			try
			{
				Service1 sv = new Service1();
				sv.GetResults(GlobalInst.sKey,iGameOID,ref iCount,ref arrPlayerNames,ref arrRound[0],ref arrRound[1],ref arrRound[2],ref arrRound[3],ref arrRound[4],ref arrPlayerScores,ref arrPlayerOID);
			}
			catch(Exception err)
			{
				Util.HandleError(err);
				return;
			}
			lvwScores.Columns.Add("Player",140,HorizontalAlignment.Left);
			// Only the rounds played so far have a column.
			for(int r=0;r<iRound && r<5;r++)
			{
				lvwScores.Columns.Add("Round " + (r + 1).ToString(),60,HorizontalAlignment.Right);
			}
			lvwScores.Columns.Add("Total",60,HorizontalAlignment.Right);
			for(int k=0;k<iCount;k++)
			{
				ListViewItem item = new ListViewItem(arrPlayerNames[k]);
				for(int r=0;r<iRound && r<5;r++)
				{
					item.SubItems.Add(arrRound[r][k]);
				}
				item.SubItems.Add(arrPlayerScores[k]);
				if(arrPlayerOID[k] == gPlayer.ToString())
				{
					item.BackColor = GlobalInst.colMissed;
				}
				lvwScores.Items.Add(item);
			}
		}
	}
}
