using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace SMTP_TestTool.Tests {
  /// <summary>
  /// Debian's aiosmtpd (smtpd.py) on a free port of 127.0.0.1.
  /// </summary>
  sealed class Server : IDisposable {
    public readonly int Port;
    readonly Process process;

    public Server() {
      Port = FreePort();
      process = Process.Start(new ProcessStartInfo("/usr/bin/python3", "smtpd.py " + Port) {
        UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true,
        WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
      Assert.Equal("ready", process.StandardOutput.ReadLine());
    }

    /// <summary>A loopback port nobody listens on.</summary>
    public static int FreePort() {
      TcpListener free = new TcpListener(IPAddress.Loopback, 0);
      free.Start();
      int port = ((IPEndPoint)free.LocalEndpoint).Port;
      free.Stop();
      return port;
    }

    /// <summary>Stops the server and returns what it received.</summary>
    public string Stop() {
      process.StandardInput.Close();
      string mail = process.StandardOutput.ReadToEnd();
      process.WaitForExit();
      return mail;
    }

    public void Dispose() {
      if (!process.HasExited) Stop();
    }
  }
}
