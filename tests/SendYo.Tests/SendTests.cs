/*
 * Runs Form1's sending and geocoding end to end against the ServerStub process, which StubFixture
 * starts once for all SendTests. Each Yo the stub accepts makes it print a line "Yo from TOKEN to
 * USER" with the link or location, so tests check both the form's response box and that line
 * through Printed. The fixture sets WebRequest.DefaultWebProxy for this test process and passes
 * http_proxy to SendYo processes it starts, so the program's own URLs reach the stub.
 * XDG_CONFIG_HOME is set in this process and is inherited by the processes started afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SendYo.Tests
{
    // Starts stubs/ServerStub on a free port, knowing the token "tok1", and points the program at it,
    // trusting the stand-in's certificate here and in the processes started from here.
    public class StubFixture : IDisposable
    {
        public readonly string Proxy;
        readonly Process stub;
        /// <summary>
        /// Every line the stub has printed since it started, including lines printed during earlier
        /// tests.
        /// </summary>
        readonly List<string> lines = new List<string>();

        public StubFixture()
        {
            // Binding port 0 lets the system choose a free port, which is read and then released
            // so the stub can bind it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Proxy = "http://127.0.0.1:" + port;
            stub = Start("ServerStub.exe", port + " tok1", null);
            // The handler runs on another thread, so the list is locked both here and in Printed.
            stub.OutputDataReceived += (sender, e) => { lock (lines) lines.Add(e.Data); };
            stub.BeginOutputReadLine();
            // Waiting for this line keeps any request from being sent before the stub is
            // listening.
            Assert.True(Printed("Listening on port " + port));
            WebRequest.DefaultWebProxy = new WebProxy(Proxy);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "trust"));
        }

        public static Process Start(string exe, string arguments, string proxy)
        {
            // Arguments are joined with spaces and run through mono, so an argument that holds a
            // space reaches the program as two.
            var start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + " " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            // The stub itself is started with a null proxy; only SendYo processes get http_proxy.
            if (proxy != null) start.EnvironmentVariables["http_proxy"] = proxy;
            return Process.Start(start);
        }

        // Whether the stub printed this line, waiting a few seconds for it.
        public bool Printed(string line)
        {
            // At most 100 tries 100 ms apart, about 10 seconds. A line printed by any earlier test
            // also matches, so tests use their own users or links to tell their Yos apart.
            for (int i = 0; i < 100; i++)
            {
                lock (lines) if (lines.Contains(line)) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        public void Dispose()
        {
            stub.Kill();
        }
    }

    public class SendTests : IClassFixture<StubFixture>
    {
        readonly StubFixture stub;

        public SendTests(StubFixture stub)
        {
            this.stub = stub;
        }

        // Fills the form as a user would and presses Send; returns the response box.
        static string Send(string key, string users, string link, string location)
        {
            // Users are filled before link and location, as the location box unlocks only with
            // users.
            using (var form = FieldRulesTests.NewForm())
            {
                // A button clicks only on a form that is shown.
                form.Show();
                FieldRulesTests.Field<TextBox>(form, "txtAPIkey").Text = key;
                FieldRulesTests.Field<TextBox>(form, "txtUsers").Text = users;
                FieldRulesTests.Field<TextBox>(form, "txtLink").Text = link;
                FieldRulesTests.Field<TextBox>(form, "txtLocation").Text = location;
                // PerformClick raises Click on this thread at once, so the response box is read
                // after the click handler returns.
                FieldRulesTests.Field<Button>(form, "btnSend").PerformClick();
                return FieldRulesTests.Field<TextBox>(form, "txtResponse").Text;
            }
        }

        [Fact]
        public void SendsToEachListedUser()
        {
            // The stand-in takes a Yo only over https, so a token sent in clear fails here.
            Assert.Equal("Yo Sent.\r\nBOB:Success\r\nALICE:Success\r\n", Send("tok1", "BOB,ALICE", "http://example.com/each", ""));
            Assert.True(stub.Printed("Yo from tok1 to BOB link http://example.com/each"));
            Assert.True(stub.Printed("Yo from tok1 to ALICE link http://example.com/each"));
            // The stub answers an unknown token with 401, and the form is expected to report
            // Failed for each user.
            Assert.Equal("Yo Sent.\r\nBOB:Failed\r\nALICE:Failed\r\n", Send("unknown", "BOB,ALICE", "", ""));
        }

        [Fact]
        public void SendsToAllWithoutUsers()
        {
            Assert.Equal("Yo All Sent.\r\nSuccess", Send("tok1", "", "http://example.com/all", ""));
            Assert.True(stub.Printed("Yo from tok1 to all link http://example.com/all"));
            // For a Yo to all with an unknown token, the expected response is "Invalid or no
            // response".
            Assert.Equal("Invalid or no response", Send("unknown", "", "", ""));
        }

        [Fact]
        public void FillsComputerNameIntoLink()
        {
            Send("tok1", "BOB", "http://example.com/{COMPUTER}", "");
            Assert.True(stub.Printed("Yo from tok1 to BOB link http://example.com/" + Environment.MachineName));
        }

        [Fact]
        public void SendsLocationToUsers()
        {
            Send("tok1", "BOB", "", "1.5;2.5");
            Assert.True(stub.Printed("Yo from tok1 to BOB location 1.5;2.5"));
        }

        [Fact]
        public void GeocodesKnownAddressIntoLocation()
        {
            using (var form = FieldRulesTests.NewForm())
            {
                var location = FieldRulesTests.Field<TextBox>(form, "txtLocation");
                FieldRulesTests.Field<TextBox>(form, "txtUsers").Text = "BOB";
                // The stub turns each + into a space before looking the address up in places.txt.
                form.Geocode("12+Sample+Rd,+Springfield");
                Assert.Equal("39.7817;-89.6501", location.Text);
                // An unknown address gives ZERO_RESULTS, and the location from the previous call
                // is expected to stay.
                form.Geocode("Nowhere");
                Assert.Equal("39.7817;-89.6501", location.Text);
            }
        }

        [Fact]
        public void RemembersSentFields()
        {
            // A name of this run's own, since an earlier run's saved fields are still on disk.
            string users = "CAROL" + Environment.TickCount;
            Send("tok1", users, "", "3;4");
            // Reload rereads the settings from storage, so the new Form1 shows what the Send
            // saved.
            Properties.Settings.Default.Reload();
            using (var form = new Form1())
            {
                Assert.Equal("tok1", FieldRulesTests.Field<TextBox>(form, "txtAPIkey").Text);
                Assert.Equal(users, FieldRulesTests.Field<TextBox>(form, "txtUsers").Text);
                // Only one of link and location can hold text, so sending with a location saves an
                // empty link.
                Assert.Equal("", FieldRulesTests.Field<TextBox>(form, "txtLink").Text);
                Assert.Equal("3;4", FieldRulesTests.Field<TextBox>(form, "txtLocation").Text);
            }
        }

        [Fact]
        public void SendsUnattendedFromCommandLine()
        {
            // The wait lasts up to 30 seconds and its result is ignored; Printed then waits for
            // the stub's lines on its own.
            StubFixture.Start("SendYo.exe", "/APIKEY@tok1 /USERS@BOB,ALICE /LINK@http://example.com/unattended", stub.Proxy).WaitForExit(30000);
            Assert.True(stub.Printed("Yo from tok1 to BOB link http://example.com/unattended"));
            Assert.True(stub.Printed("Yo from tok1 to ALICE link http://example.com/unattended"));
            // The address is geocoded through the stub before the Yo, so the printed location is
            // the lat;lng it answered.
            StubFixture.Start("SendYo.exe", "/APIKEY@tok1 /USERS@DAVE /LOCADD@12+Sample+Rd,+Springfield", stub.Proxy).WaitForExit(30000);
            Assert.True(stub.Printed("Yo from tok1 to DAVE location 39.7817;-89.6501"));
        }
    }
}
