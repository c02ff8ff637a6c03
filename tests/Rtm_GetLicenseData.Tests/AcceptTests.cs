/*
 * Drives the built program from outside. It starts the program under Mono in a fresh temporary
 * working directory, finds its windows by title through repeated xdotool searches, and clicks
 * them. A cancelled folder dialog must write nothing and leave the process running. A confirmed
 * dialog must show Success, end the program with code 0, and leave a license file whose fields are
 * checked one by one. Dispose kills a program that is still running and deletes the directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

// The Form1 test shows an Accept button of its own, which this test must not click.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rtm_GetLicenseData.Tests
{
    /// <summary>
    /// Runs the built program as a child process, since ProjectData.EndApp ends the whole process,
    /// and clicks its windows with xdotool on the test display.
    /// </summary>
    public class AcceptTests : IDisposable
    {
        /// <summary>
        /// A random name under the temp directory, so each run starts empty, and Dispose removes
        /// everything saved there.
        /// </summary>
        private readonly string workDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private Process program;

        [Fact]
        public void CancelLeavesTheFormOpenAndOkSavesTheLicenseRequest()
        {
            Directory.CreateDirectory(workDir);
            // The path comes from assembly metadata keyed ProgramPath; Single throws if that entry
            // is absent or repeated. The quotes keep a path with spaces as one argument.
            string exe = typeof(AcceptTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "ProgramPath").Value;
            var start = new ProcessStartInfo("mono", "\"" + exe + "\"");
            start.WorkingDirectory = workDir;
            start.UseShellExecute = false;
            program = Process.Start(start);

            // Every click first waits for its window, because the program and its dialogs appear
            // asynchronously.
            Click(WaitFor("^Accept$"));
            WaitFor("^Browse For Folder$");
            Click(WaitFor("^Cancel$"));
            WaitUntil("the folder dialog to close", () => Search("^Browse For Folder$") == null);
            // Cancel must save nothing and must not end the process.
            Assert.Empty(Directory.GetFiles(workDir));
            Assert.False(program.HasExited);

            // With nothing chosen, Mono's dialog gives an empty path, so the file lands in the
            // working directory.
            Click(WaitFor("^Accept$"));
            WaitFor("^Browse For Folder$");
            Click(WaitFor("^OK$"));
            WaitFor("^Success$");
            Click(WaitFor("^OK$"));
            Assert.True(program.WaitForExit(30000), "The program did not end after the save.");
            Assert.Equal(0, program.ExitCode);

            // The file is named after the machine with an .Info suffix, and it holds Base64 that
            // decodes to UTF-8 JSON.
            string saved = File.ReadAllText(Path.Combine(workDir, Environment.MachineName + ".Info"));
            JObject license = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(saved)));
            Assert.Matches("^([0-9A-F]{2}:){5}[0-9A-F]{2}$", (string)license["MACAddress"]);
            Assert.Matches("^[0-9A-F]{8}(-[0-9A-F]{4}){3}-[0-9A-F]{12}$", (string)license["UUID"]);
            Assert.Equal(Dns.GetHostName(), (string)license["ComputerName"]);
            Assert.Equal(Environment.UserName, (string)license["UserNameForLogin"]);
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), (string)license["LicenseCreationDate"]);
            string inThirtyDays = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd");
            Assert.Equal(inThirtyDays, (string)license["ExpiryDate"]);
            Assert.Equal(inThirtyDays, (string)license["MaintenanceDate"]);
            Assert.Equal("Leased", (string)license["LicenseType"]);
            Assert.Equal("Pelrirex", (string)license["LicenseVersion"]);
            Assert.Equal("Node Locked License", (string)license["Type"]);
            Assert.Equal(1, (int)license["NumberOfInstances"]);
            Assert.Equal(30, (int)license["Duration"]);
            foreach (string name in new[] { "Name", "Options", "OptionName", "DongleNumber", "InstalledRtmVersion",
                "LicenseCreatorName", "LicenseCreationComments", "LicenseSerialnumber", "PasswordForLogin", "TeamViewerId",
                "TeamViewerPassword", "AccountId", "DorlerexOptions", "AccountName", "RecordId" })
            {
                // A missing key yields null through ?. and fails the check, so each name must be
                // present and hold JSON null.
                Assert.Equal(JTokenType.Null, license[name]?.Type);
            }
        }

        public void Dispose()
        {
            // Only a still-running program is killed, so a test that fails midway leaves no
            // process behind.
            if (program != null && !program.HasExited)
                program.Kill();
            Directory.Delete(workDir, true);
        }

        private static string Xdotool(string arguments)
        {
            var start = new ProcessStartInfo("xdotool", arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            // Reading all output before WaitForExit keeps a full pipe from stalling xdotool.
            using (Process xdotool = Process.Start(start))
            {
                string output = xdotool.StandardOutput.ReadToEnd();
                xdotool.WaitForExit();
                return output;
            }
        }

        private static string Search(string name)
        {
            // The name is a regular expression matched against titles of visible windows, and
            // xdotool prints one window id per line. The first id is returned, or null when
            // nothing matches.
            string[] windows = Xdotool("search --onlyvisible --name \"" + name + "\"").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return windows.Length > 0 ? windows[0] : null;
        }

        private static void Click(string window)
        {
            // Moves the pointer five pixels into the window from its top-left corner and
            // left-clicks there.
            Xdotool("mousemove --window " + window + " 5 5 click 1");
        }

        private static void WaitUntil(string what, Func<bool> done)
        {
            for (int tries = 0; !done(); tries++)
            {
                // 150 tries of 200 ms each give the 30 seconds in the message. The condition is
                // checked before any sleep, so one that is already true returns at once.
                if (tries == 150)
                    throw new TimeoutException("Waited 30 seconds for " + what + ".");
                Thread.Sleep(200);
            }
        }

        private static string WaitFor(string name)
        {
            string window = null;
            // The lambda keeps the id found on the succeeding try, so no second search is needed.
            WaitUntil("a window named " + name, () => (window = Search(name)) != null);
            return window;
        }
    }
}
