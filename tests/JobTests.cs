using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

namespace ADashboard
{
	public class JobTests
	{
		private static string Serve(string text)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			new Thread(() =>
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					NetworkStream stream = client.GetStream();
					stream.Read(new byte[4096], 0, 4096);
					byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\n\r\n" + text);
					stream.Write(reply, 0, reply.Length);
				}
				listener.Stop();
			}).Start();
			return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/dash";
		}

		private static object Call(string name)
		{
			return typeof(Program).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		}

		[Fact]
		public void DashboardShowsPortalPage()
		{
			Program.api_url = Serve("news");
			using (DBoard board = new DBoard())
			{
				Assert.Equal("news", board.Controls[0].Text);
			}
		}

		[Fact]
		public void ConnectionCheckFollowsPortal()
		{
			Program.api_url = "http://127.0.0.1:1/dash";
			Assert.False((bool)Call("IsConnectedToInternet"));
			Program.api_url = Serve("up");
			Assert.True((bool)Call("IsConnectedToInternet"));
		}

		[Fact]
		public void MonitorWaitsForPlayToExit()
		{
			string play = Path.Combine(Path.GetTempPath(), "play");
			File.Copy("/bin/sleep", play, true);
			Process process = Process.Start(play, "1");
			Call("MonitorMainProcess");
			Assert.True(process.HasExited);
		}
	}
}
