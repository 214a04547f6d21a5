using System;
using System.Windows.Forms;

namespace EvriRex
{
	/// <summary>
	/// Start screen, shown modally by MainForm; it closes itself after about two seconds.
	/// </summary>
	public partial class SplashForm : Form
	{
		public SplashForm()
		{
			InitializeComponent();
		}

		//---------------------------------------------------------

		private void TimerCloseTick(object sender, EventArgs e)
		{
			timerClose.Enabled = false;
			Close();
		}
	}
}
