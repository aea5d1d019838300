using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using Alvivia.Common.Helpers;
using Alvivia.Powershell.DataObjects;
using Alvivia.Powershell.Helper;
using PelreRixWSV1.Tests;
using Xunit;
using static PelreRixWSV1.Tests.ScriptedArray;

namespace GroupRegistration.Tests
{
    /// <summary>
    /// The registration form as it runs here: hostdiag is the stubs/bin stand-in found below
    /// %ProgramFiles%, its state lives in a scratch ALVIVIA_HOST_DIR, the saved profiles in a scratch
    /// Mono registry, and the group's REST login is answered by a ScriptedArray (password "secret").
    /// Without a DISPLAY an Xvfb of its own is started.
    /// </summary>
    public sealed class FormTests : IClassFixture<FormTests.Display>, IDisposable
    {
        /// <summary>
        /// One scratch folder per test run, shared by every test in the class; each test then gets
        /// its own host folder beneath it.
        /// </summary>
        static readonly string Scratch = Path.Combine(Path.GetTempPath(), "grpreg-tests-" + Guid.NewGuid().ToString("N"));
        readonly ScriptedArray array;

        static FormTests()
        {
            // Walks up from the test binaries until a folder holding stubs/bin/hostdiag turns up.
            // If there is none, GetDirectoryName reaches null past the root and Path.Combine
            // throws.
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(repo, "stubs", "bin", "hostdiag")))
                repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));
            // Set in the static constructor, so it is in place before any form or registry call in
            // this class runs.
            Environment.SetEnvironmentVariable("ProgramFiles", Path.Combine(repo, "stubs", "bin", "hostdiag"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Scratch, "registry"));
        }

        /// <summary>An Xvfb for the tests' windows when there is no DISPLAY, stopped after them.</summary>
        public sealed class Display : IDisposable
        {
            readonly Process xvfb;

            public Display()
            {
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                    return;
                // With -displayfd 1, Xvfb picks a free display itself and writes its number to
                // stdout, so no fixed number can clash with another server.
                xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -nolisten tcp -screen 0 1024x768x24") { UseShellExecute = false, RedirectStandardOutput = true });
                // ReadLine blocks until Xvfb has chosen its display; DISPLAY is process-wide and
                // set before any window is created.
                Environment.SetEnvironmentVariable("DISPLAY", ":" + xvfb.StandardOutput.ReadLine().Trim());
            }

            public void Dispose()
            {
                if (xvfb != null)
                    xvfb.Kill();
            }
        }

        public FormTests()
        {
            // A fresh host folder per test, so a registration left by one test never shows up in
            // another's RegisteredGroup.
            Environment.SetEnvironmentVariable("ALVIVIA_HOST_DIR", Path.Combine(Scratch, "host-" + Guid.NewGuid().ToString("N")));
            // DELETE (logout) always succeeds; any body carrying the quoted password "secret" gets
            // a token; everything else gets 401.
            array = new ScriptedArray(r =>
                r.Method == "DELETE" ? Answer(200, "{}") :
                r.Body.Contains("\"secret\"") ? Answer(201, "{\"data\":{\"id\":\"t1\",\"session_token\":\"s1\"}}") :
                Answer(401, "{\"messages\":[{\"code\":\"SM_http_unauthorized\"}]}"));
            Environment.SetEnvironmentVariable("ALVIVIA_ARRAY_PORT", array.Port.ToString());
            // Saved profiles survive between tests in the shared registry, so each test starts
            // with none.
            NWTConfigHelper.DeleteAllGrpMgmtIpSettings();
        }

        public void Dispose() { array.Dispose(); }

        static void SaveProfile(string ip, string user, string password)
        {
            var info = new GroupMgmtProfileConfigInfo { GroupMgmtIP = IPAddress.Parse(ip), UserName = user, WindowsUser = WindowsUserHelper.GetCurrentWindowsUserName(), UserPwd = new SecureString() };
            foreach (char c in password) info.UserPwd.AppendChar(c);
            NWTConfigHelper.SetConfigParametersForGrpMgmtProfile(GroupMgmtProfileConfigInfo.FormatGroupMgmtProfileRegKeyValueName(info.GroupMgmtIP, info.WindowsUser, user), info);
        }

        string RegisteredGroup()
        {
            string state = File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("ALVIVIA_HOST_DIR"), "hostdiag.json"));
            int at = state.IndexOf("\"ip\": \"");
            return at < 0 ? null : state.Substring(at + 7, state.IndexOf('"', at + 7) - at - 7);
        }

        /// <summary>Runs the steps on a UI thread of their own with a shown form (its Load has run).</summary>
        static void WithForm(Action<FrmGroupRegistation> steps)
        {
            Exception failure = null;
            var ui = new Thread(() =>
            {
                try
                {
                    // Keeps only the first exception from an event handler, which WinForms would
                    // otherwise report in its own dialog rather than rethrow.
                    Application.ThreadException += (s, e) => failure = failure ?? e.Exception;
                    using (var form = new FrmGroupRegistation())
                    {
                        form.Show();
                        steps(form);
                    }
                }
                catch (Exception e) { failure = e; }
            });
            // WinForms needs a single-threaded apartment for its windows and message boxes.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            if (failure != null) throw new Exception("on the UI thread", failure);
        }

        /// <summary>
        /// Searches nested controls too; a name that matches nothing throws on [0].
        /// </summary>
        static T Get<T>(Form form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }

        /// <summary>
        /// Clicks the form's button and answers the message boxes it opens, in order, by their
        /// buttons' texts; returns how many boxes opened.
        /// </summary>
        static int Click(Form form, string button, params string[] answers)
        {
            int shown = 0;
            // PerformClick does not return while a modal box is open, but the box's message loop
            // still fires this Forms timer on the same thread, so the timer answers it.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Any other visible form is taken to be the box, so the form under test must open
                // nothing else.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                if (box == null) return;
                // Boxes beyond the given answers are closed with OK.
                string answer = shown < answers.Length ? answers[shown] : "OK";
                shown++;
                // The & is stripped because it only marks a mnemonic. When no button has that
                // text, First throws and the click never returns.
                box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick();
            };
            timer.Start();
            Get<Button>(form, button).PerformClick();
            timer.Stop();
            return shown;
        }

        [Fact]
        public void SavedGroupsAreListedAndChoosingOneFillsItsCredentials()
        {
            SaveProfile("127.0.0.1", "admin", "secret");
            SaveProfile("127.0.0.2", "operator", "pw2");
            WithForm(form =>
            {
                var groups = Get<ComboBox>(form, "cmbgroupip");
                Assert.Equal(new[] { "127.0.0.1", "127.0.0.2", "Add new group" }, groups.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal("admin", Get<TextBox>(form, "txtusername").Text);
                Assert.Equal("secret", Get<TextBox>(form, "txtpwd").Text);

                groups.SelectedIndex = 1;
                Assert.Equal("operator", Get<TextBox>(form, "txtusername").Text);
                Assert.Equal("pw2", Get<TextBox>(form, "txtpwd").Text);

                groups.SelectedIndex = 2;
                Assert.Equal("", Get<TextBox>(form, "txtusername").Text);
                Assert.Equal("", Get<TextBox>(form, "txtpwd").Text);
            });
        }

        [Fact]
        public void RegisterWithTheGroupThenTheNextStartUnregisters()
        {
            SaveProfile("127.0.0.1", "admin", "wrong");
            WithForm(form =>
            {
                // A password the group refuses leaves the host unregistered.
                Assert.Equal(1, Click(form, "btnregister"));
                // The 401 gives one error box and writes no state.
                Assert.Null(RegisteredGroup());
                Assert.True(Get<Button>(form, "btnregister").Visible);

                Get<TextBox>(form, "txtpwd").Text = "secret";
                Assert.Equal(1, Click(form, "btnregister"));
                Assert.Equal("127.0.0.1", RegisteredGroup());
                Assert.True(Get<Button>(form, "btnunregister").Visible);
            });
            // One POST for the refused login and one for the accepted one.
            Assert.Equal(2, array.Requests.Count(r => r.Method == "POST"));

            WithForm(form =>
            {
                var groups = Get<ComboBox>(form, "cmbgroupip");
                Assert.Equal("127.0.0.1", groups.Text);
                Assert.False(groups.Enabled);
                Assert.Equal("Close", Get<Button>(form, "btncancel").Text);

                Assert.Equal(1, Click(form, "btnunregister"));
                Assert.Null(RegisteredGroup());
                Assert.True(Get<Button>(form, "btnregister").Visible);
                Assert.Equal(new[] { "127.0.0.1", "Add new group" }, groups.Items.Cast<object>().Select(i => i.ToString()));
            });
        }

        [Fact]
        public void AnInvalidGroupIpIsRefusedBeforeHostdiagIsAsked()
        {
            WithForm(form =>
            {
                Get<TextBox>(form, "txtusername").Text = "admin";
                Get<TextBox>(form, "txtpwd").Text = "secret";
                foreach (string ip in new[] { "300.1.2.3", "1.2.3", "a.b.c.d", "1.2. 3.4" })
                {
                    Get<ComboBox>(form, "cmbgroupip").Text = ip;
                    Assert.Equal(1, Click(form, "btnregister"));
                }
            });
            // Not one request reached the array, so every address was rejected before any login.
            Assert.Empty(array.Requests);
            Assert.Null(RegisteredGroup());
        }

        [Fact]
        public void SkipAsksAndExitsOnlyOnYes()
        {
            WithForm(form =>
            {
                Assert.Equal(1, Click(form, "btncancel", "No"));
                Assert.True(form.Visible);
                Assert.Equal(1, Click(form, "btncancel", "Yes"));
                Assert.False(form.Visible);
            });
        }
    }
}
