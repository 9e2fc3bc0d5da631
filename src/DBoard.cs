using System;
using System.Windows.Forms;
using Awesomium.Windows.Forms;

namespace ADashboard
{
	internal class DBoard : Form
	{
		public DBoard()
		{
			Controls.Add(new WebControl
			{
				Dock = DockStyle.Fill,
				Source = new Uri(Program.api_url)
			});
		}
	}
}
