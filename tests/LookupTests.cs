/*
 * Runs Form2 lookups against a Python stub that the constructor starts on a free loopback port,
 * points Module1.checksite at it, and kills the process on dispose. The tests check filled and
 * failed rows, a stop partway through a run, and a run that follows a stop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Xunit;
using 谷歌权重批量查询工具;

/// <summary>The lookup against stubs/checker.py, started on a free port with the setting pointed at it.</summary>
public class LookupTests : IDisposable
{
    readonly Process checker;

    public LookupTests()
    {
        // Port 0 makes the system pick a free port; the listener is stopped at once so the stub
        // can bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        string root = AppDomain.CurrentDomain.BaseDirectory;
        // Climbs from the test binaries' folder until a parent holds stubs.
        while (!Directory.Exists(Path.Combine(root, "stubs")))
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        checker = Process.Start(new ProcessStartInfo("python3", Path.Combine(root, "stubs", "checker.py") + " " + port) { UseShellExecute = false });
        // Waits until a TCP connect succeeds, so no lookup starts before the stub listens.
        Ui.Pump(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } }, 10);
        Module1.checksite = "http://127.0.0.1:" + port;
    }

    public void Dispose() => checker.Kill();

    /// <summary>
    /// Computes the figure the stub is expected to return: the first four MD5 bytes read
    /// big-endian, mod 100, plus 1, so the result is always 1 to 100.
    /// </summary>
    static string Score(string text)
    {
        byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text));
        return ((((uint)hash[0] << 24) | ((uint)hash[1] << 16) | ((uint)hash[2] << 8) | hash[3]) % 100 + 1).ToString();
    }

    [Fact]
    public void FillsEachValidRowAndMarksTheRejectedOneFailed()
    {
        using (var ui = new Ui())
        {
            ui.AddRows("http://a.example/page", "http://", "b.example");
            ui.Form.Button2.PerformClick();
            Ui.Pump(() => ui.Answered.Contains("提示"), 30);

            Assert.Equal(new[] { "提示" }, ui.Answered);
            Assert.True(ui.Form.Button2.Enabled);
            Assert.Equal(new[] { Score("a.example"), "--", Score("b.example") }, ui.Column(2));
            Assert.Equal(new[] { Score("http://a.example/page"), "--", Score("b.example") }, ui.Column(3));
            Assert.Equal(new[] { "检测完成", "检测失败", "检测完成" }, ui.Column(4));
        }
    }

    [Fact]
    public void StopEndsTheRunAndLeavesLaterRowsUnfilled()
    {
        using (var ui = new Ui())
        {
            ui.AddRows(Enumerable.Range(0, 200).Select(i => "http://site" + i + ".example/").ToArray());
            ui.Form.Button2.PerformClick();
            // The run is stopped once at least one row is done; after one more pump the filled
            // count must not grow, and the last of 200 rows stays 正在检测.
            Ui.Pump(() => ui.Column(4).Contains("检测完成"), 30);
            ui.Form.Button3.PerformClick();
            Ui.Pump(() => ui.Answered.Contains("提示"), 30);
            int filled = ui.Column(4).Count(s => s == "检测完成");
            Ui.Pump(() => false, 1);

            Assert.True(filled > 0);
            Assert.True(ui.Form.Button2.Enabled);
            Assert.False(ui.Form.Button3.Enabled);
            Assert.Equal(filled, ui.Column(4).Count(s => s == "检测完成"));
            Assert.Equal("正在检测", ui.Column(4).Last());
        }
    }

    [Fact]
    public void AStopAfterTheWorkersEndedLetsTheNextRunFinish()
    {
        using (var ui = new Ui())
        {
            // A stop on an empty run must not carry over: the next run of 20 rows has to finish
            // every row.
            ui.Form.Button2.PerformClick();
            ui.Form.Button3.PerformClick();
            Ui.Pump(() => ui.Answered.Contains("提示"), 30);
            ui.AddRows(Enumerable.Range(0, 20).Select(i => "http://site" + i + ".example/").ToArray());
            ui.Answered.Clear();
            ui.Form.Button2.PerformClick();
            Ui.Pump(() => ui.Answered.Contains("提示"), 30);

            Assert.All(ui.Column(4), s => Assert.Equal("检测完成", s));
        }
    }
}
