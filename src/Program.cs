using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Awesomium.Core;

namespace ADashboard
{
	internal static class Program
	{
		private static readonly string currentDir = AppDomain.CurrentDomain.BaseDirectory;

		internal static string api_url = Environment.GetEnvironmentVariable("DASH_URL") ?? "https://game-portal.example/dash";

		private static string parentDir;

		private static Mutex mutex;

		private static bool IsConnectedToInternet()
		{
			try
			{
				using (WebClient webClient = new WebClient())
				{
					using (webClient.OpenRead(api_url))
					{
						return true;
					}
				}
			}
			catch
			{
				return false;
			}
		}

		private static void MonitorMainProcess()
		{
			Process[] processesByName = Process.GetProcessesByName("play");
			if (processesByName.Length != 0)
			{
				Process process = processesByName[0];
				process.WaitForExit();
				Application.Exit();
			}
		}

		[STAThread]
		private static void Main()
		{
			Process[] processesByName = Process.GetProcessesByName("play");
			bool createdNew;
			using (MD5Cng mD5Cng = new MD5Cng())
			{
				byte[] array = mD5Cng.ComputeHash(Encoding.UTF8.GetBytes(Assembly.GetEntryAssembly().Location));
				mutex = new Mutex(initiallyOwned: true, Convert.ToBase64String(array), out createdNew);
			}
			if (!createdNew)
			{
				if (processesByName.Length == 0)
				{
					parentDir = new FileInfo(currentDir).Directory.Parent.FullName;
					Process.Start(parentDir + "\\main.exe");
				}
			}
			else if (!IsConnectedToInternet())
			{
				MessageBox.Show("Error with your internet connection. Please try restarting your router, or in extreme cases, changing your IP address.", "Internet Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				Thread thread = new Thread(MonitorMainProcess);
				thread.IsBackground = true;
				thread.Start();

				WebCore.Initialize(new WebConfig
				{
					LogLevel = LogLevel.None
				}, false);
				
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(defaultValue: false);
				Application.Run(new DBoard());
			}
		}
	}
}
