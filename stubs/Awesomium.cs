// Stand-in for the Awesomium web engine, which no registry serves: a text box that shows a page's text.
using System;
using System.Net;
using System.Windows.Forms;

namespace Awesomium.Core
{
	public enum LogLevel
	{
		None
	}

	public class WebConfig
	{
		public LogLevel LogLevel { get; set; }
	}

	public static class WebCore
	{
		public static void Initialize(WebConfig config, bool start)
		{
		}
	}
}

namespace Awesomium.Windows.Forms
{
	public class WebControl : TextBox
	{
		public Uri Source
		{
			set
			{
				Multiline = true;
				using (WebClient webClient = new WebClient())
				{
					Text = webClient.DownloadString(value);
				}
			}
		}
	}
}
