// Stands in for the Utilities module of the larger system: its borderless "Processing..." splash.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
	/// <summary>
	/// Borderless splash centred on screen, filled by one bordered label reading Processing...; it
	/// has no logic of its own.
	/// </summary>
	public class frmUtilitiesProcessing : Form
	{
		private Label lblProcessing;

		public frmUtilitiesProcessing()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblProcessing = new Label();
			this.lblProcessing.Dock = DockStyle.Fill;
			this.lblProcessing.Name = "lblProcessing";
			this.lblProcessing.Text = "Processing...";
			this.lblProcessing.TextAlign = ContentAlignment.MiddleCenter;
			this.lblProcessing.BorderStyle = BorderStyle.FixedSingle;

			this.Controls.Add(this.lblProcessing);
			this.ClientSize = new Size(220, 60);
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.ControlBox = false;
			this.Name = "frmUtilitiesProcessing";
			this.Text = "Processing...";
		}
	}
}
