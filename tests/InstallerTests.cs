/*
 * Each test gets its own random temp folder that the installer process sees as ProgramData, and
 * Dispose deletes that folder afterwards. The tests run the installer executable under Mono, then
 * check its exit code and the manifest XML written under that folder. One test registers with mode
 * "0" plus a DLL path, inspects the application and command entries, then unregisters with mode
 * "1". The other expects bad arguments to fail without creating any folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using Xunit;

namespace SelraDor.Tests
{
    public class InstallerTests : IDisposable
    {
        /// <summary>
        /// The name is random per instance, and xUnit builds a new instance for each test, so tests
        /// never share a folder.
        /// </summary>
        private readonly string m_ProgramData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private string Manifest => Path.Combine(m_ProgramData, "Autodesk", "Revit", "Addins", "2013", "SelraDor.addin");

        public void Dispose()
        {
            // Failing runs create nothing, so the folder may be absent and must not be deleted
            // blindly.
            if (Directory.Exists(m_ProgramData)) Directory.Delete(m_ProgramData, true);
        }

        // Runs bin/CaldeTra.exe under Mono with ProgramData pointing at this test's folder.
        private int RunInstaller(params string[] args)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Root.Bin, "CaldeTra.exe") + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
            };
            // Overriding ProgramData for the child process puts the manifest at the Manifest path
            // under the temp folder.
            info.EnvironmentVariables["ProgramData"] = m_ProgramData;
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
                // For example, 255 becomes -1 and 0 stays 0.
                return (sbyte)process.ExitCode;   // Unix reports -1 as 255
            }
        }

        [Fact]
        public void RegistersAndUnregistersTheAddIn()
        {
            string dll = Path.Combine(Root.Bin, "SelraDor.dll");
            // The path is quoted because the arguments are joined with spaces.
            Assert.Equal(0, RunInstaller("0", "\"" + dll + "\""));

            XElement[] addIns = XDocument.Load(Manifest).Root.Elements("AddIn").ToArray();
            XElement app = addIns.Single(a => (string)a.Attribute("Type") == "Application");
            Assert.Equal("SelraDor.FsRibbon", (string)app.Element("FullClassName"));
            // The manifest must hold the absolute DLL path.
            Assert.Equal(Path.GetFullPath(dll), (string)app.Element("Assembly"));
            var commands = addIns.Where(a => (string)a.Attribute("Type") == "Command")
                .Select(c => (string)c.Element("FullClassName") + "|" + (string)c.Element("Text")).ToArray();
            // Array equality is order-sensitive, so commands must appear in this order.
            Assert.Equal(new[] { "SelraDor.Command.CmdTest1|テストコマンド1", "SelraDor.Command.CmdTest2|テストコマンド2" }, commands);

            // Mode "1" needs no DLL path.
            Assert.Equal(0, RunInstaller("1"));
            Assert.False(File.Exists(Manifest));
        }

        [Fact]
        public void BadArgumentsExitWithMinusOneAndWriteNothing()
        {
            // Mode "0" without a DLL path and an unknown mode both fail.
            Assert.Equal(-1, RunInstaller("0"));
            Assert.Equal(-1, RunInstaller("2"));
            Assert.False(Directory.Exists(m_ProgramData));
        }
    }
}
