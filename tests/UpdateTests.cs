/*
 * Runs mainForm's update check end to end against a Python stub server on loopback, which serves
 * the files placed in a temporary server folder. Each test starts with empty server and game
 * folders, and the game folder is made the current directory so the form's relative paths land
 * there. The tests start the server and click the button, then mutate local or served files,
 * restart the server and click again. They judge the outcome by file contents, the status text and
 * whether the launch button is enabled. Dispose stops the server before either folder is removed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AldeTia.Tests
{
    // Check Update through mainForm against stubs/update_server.py on loopback; App.config points BaseUrl at Port.
    public class UpdateTests : IDisposable
    {
        private const int Port = 18321;
        /// <summary>
        /// The folder names come from a new Guid. xUnit builds a new instance for each test, so
        /// every fact gets its own fresh folders.
        /// </summary>
        private readonly string serverFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private readonly string gameFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private Process server;

        public UpdateTests()
        {
            File.WriteAllText(Path.Combine(serverFolder, "multi.idx"), "index");
            File.WriteAllText(Path.Combine(serverFolder, "multi.mul"), "data");
            File.WriteAllText(Path.Combine(serverFolder, "map0.mul"), "map");
            // The tests read the synced files by bare name, so the game folder must be the current
            // directory before any mainForm runs.
            Directory.SetCurrentDirectory(gameFolder);
        }

        public void Dispose()
        {
            StopServer();
            // The current directory is moved out of gameFolder first, because Windows refuses to
            // delete a process's current directory.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            Directory.Delete(serverFolder, true);
            Directory.Delete(gameFolder, true);
        }

        private void StartServer()
        {
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/update_server.py"));
            server = Process.Start(new ProcessStartInfo("python3", script + " " + serverFolder + " 1.1.1 " + Port) { UseShellExecute = false });
            // Polls by opening a TCP connection up to 101 times, 100 ms apart, for about 10 s. The
            // when filter lets the exception at i = 100 escape, which fails the test if the stub
            // never listens.
            for (int i = 0; ; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", Port).Close();
                    return;
                }
                catch (SocketException) when (i < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }

        private void StopServer()
        {
            if (server != null)
            {
                // WaitForExit makes sure the stub has ended before a later StartServer in the same
                // test reuses Port.
                server.Kill();
                server.WaitForExit();
                server = null;
            }
        }

        private static Control Find(Form form, string name)
        {
            // Searches only the form's direct children. If no control has that name, indexing the
            // empty result throws IndexOutOfRangeException.
            return form.Controls.Find(name, false)[0];
        }

        // Clicks Check Update, as a user does, and pumps the form's messages until done() or 30 s have passed.
        private static void ClickCheckUpdate(Form form, Func<bool> done)
        {
            ((Button)Find(form, "btnCheckUpdates")).PerformClick();
            // Application.DoEvents lets the form handle its queued messages while the test thread
            // waits. After 30 s the loop returns even if done() never held, and the caller's
            // asserts report the failure.
            for (DateTime end = DateTime.Now.AddSeconds(30); !done() && DateTime.Now < end; Thread.Sleep(50))
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// The tests treat an enabled launch button as a finished sync. The caller owns the
        /// returned form and must dispose it.
        /// </summary>
        private static Form Sync()
        {
            Form form = new mainForm();
            form.Show();
            ClickCheckUpdate(form, () => Find(form, "btnLaunchFL").Enabled);
            return form;
        }

        [Fact]
        public void FirstRunFetchesEveryFileAndEnablesPlay()
        {
            StartServer();
            using (Form form = Sync())
            {
                Assert.Equal("index", File.ReadAllText("multi.idx"));
                Assert.Equal("data", File.ReadAllText("multi.mul"));
                Assert.Equal("map", File.ReadAllText("map0.mul"));
                // The local filelist.txt must match the server's list exactly.
                Assert.Equal(new WebClient().DownloadString("http://127.0.0.1:" + Port + "/update/filelist.txt"), File.ReadAllText("filelist.txt"));
                Assert.EndsWith("Copia locale sincronizzata.", Find(form, "txtStatus").Text.TrimEnd());
                Assert.True(Find(form, "btnLaunchFL").Enabled);
            }
        }

        [Fact]
        public void ChangedServerFileIsTheOnlyOneFetched()
        {
            StartServer();
            // The first sync fills the game folder. Only map0.mul then changes on the server,
            // while multi.idx is altered locally. The asserts below require that the local edit
            // survives and only map0.mul is fetched.
            Sync().Dispose();
            File.WriteAllText("multi.idx", "altered here");
            StopServer();
            File.WriteAllText(Path.Combine(serverFolder, "map0.mul"), "new map");
            StartServer();

            using (Form form = Sync())
            {
                Assert.Contains("Il file map0.mul e' cambiato", Find(form, "txtStatus").Text);
            }
            Assert.Equal("new map", File.ReadAllText("map0.mul"));
            Assert.Equal("altered here", File.ReadAllText("multi.idx"));
            Assert.Equal(new WebClient().DownloadString("http://127.0.0.1:" + Port + "/update/filelist.txt"), File.ReadAllText("filelist.txt"));
            // The sync must not leave tmp_filelist.txt behind.
            Assert.False(File.Exists("tmp_filelist.txt"));
        }

        [Fact]
        public void ChangedFileThatCouldNotBeWrittenIsFetchedOnTheNextCheck()
        {
            StartServer();
            Sync().Dispose();
            StopServer();
            File.WriteAllText(Path.Combine(serverFolder, "map0.mul"), "new map");
            StartServer();
            File.Delete("map0.mul");
            // A directory named map0.mul blocks writing the changed file, so this check has to end
            // unsynced. Deleting the directory lets a second click on the same form fetch it.
            Directory.CreateDirectory("map0.mul");

            using (Form form = new mainForm())
            {
                form.Show();
                ClickCheckUpdate(form, () => Find(form, "txtStatus").Text.Contains("Copia locale non sincronizzata."));
                Assert.False(Find(form, "btnLaunchFL").Enabled);

                Directory.Delete("map0.mul");
                ClickCheckUpdate(form, () => Find(form, "btnLaunchFL").Enabled);
            }
            Assert.Equal("new map", File.ReadAllText("map0.mul"));
        }

        [Fact]
        public void ForceFetchesLocallyAlteredFileAgain()
        {
            StartServer();
            using (Form form = Sync())
            {
                File.WriteAllText("map0.mul", "altered here");
                ((CheckBox)Find(form, "chkForce")).Checked = true;
                Assert.False(Find(form, "btnLaunchFL").Enabled);
                Assert.True(Find(form, "btnCheckUpdates").Enabled);

                ClickCheckUpdate(form, () => Find(form, "btnLaunchFL").Enabled);
                Assert.True(Find(form, "btnLaunchFL").Enabled);
            }
            // The forced check replaces the local edit with the served content.
            Assert.Equal("map", File.ReadAllText("map0.mul"));
        }

        [Fact]
        public void UnreachableServerWritesNothing()
        {
            // No server is started here, so nothing listens on Port. The failed check must leave
            // the game folder empty.
            using (Form form = new mainForm())
            {
                form.Show();
                ClickCheckUpdate(form, () => Find(form, "txtStatus").Text.Contains("Impossibile verificare"));
                Assert.Contains("Impossibile verificare la versione del software sul server.", Find(form, "txtStatus").Text);
                Assert.False(Find(form, "btnLaunchFL").Enabled);
            }
            Assert.Empty(Directory.GetFileSystemEntries(gameFolder));
        }
    }
}
