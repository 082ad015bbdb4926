/*
 * Drives a launcher window that brings a local set of files in line with a server copy and then
 * starts a client program. A click on the check button runs UpdateThread on a new thread. It
 * compares a version string from the server with softwareVersion. It then either re-checks every
 * filelist.txt entry by MD5 (FullDownloadFunction) or, when the server list differs, fetches only
 * the changed lines (UpdateChangedFilesFunction). Each file arrives as a zip through an async
 * WebClient download while the worker polls flags set by the completion callback. The zip is
 * unpacked into the working directory through ResolveEntryPath, and every control change from the
 * worker goes through a Safe* wrapper that posts to the UI thread.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Net;

namespace AldeTia
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Delegate types that let the Safe* wrappers hand the matching UI update to BeginInvoke,
        /// so it runs on the thread that owns the control.
        /// </summary>
        public delegate void UpdateProgressBarCallback(int newValue);
        public delegate void UpdateCheckUpdatesCallback(bool newValue);
        public delegate void UpdateLaunchFLCallback(bool newValue);
        public delegate void StatusAppendTextCallback(string text);

        // solo per connessioni web HTTP troppo lente rispetto agli standard (windows non mostra correttamente la variazione percentuale)
        private long tmpDownloadedData;

        /// <summary>
        /// Read once from the application settings when the class is first used. Every server path
        /// below is plain string concatenation onto it, so the setting needs its trailing slash.
        /// </summary>
        private static string BASE_URL = Properties.Settings.Default.BaseUrl;

        /// <summary>
        /// A list entry's zip is fetched from BASE_URL + COMPRESSED_URL + the name up to its first
        /// dot + COMPRESSED_EXT. For example, map0.dat gives zipped/map0.zip, and a.b.c gives
        /// zipped/a.zip.
        /// </summary>
        private string COMPRESSED_URL = "zipped/"; // compressed files
        private string COMPRESSED_EXT = ".zip";

        /* NOTA IMPORTANTE
        Aumentare la versione se si apportano modifiche al codice sorgente in questo generatore prima di compilarlo di nuovo.
        Questo abiliterà i vari update da effettuare a causa delle modifiche effettuale.
        */
        private string softwareVersion = "1.1.1";

        // variabile per stato di sistema in uso dell'utente
        private bool downloadCompleted = false;
        /// <summary>
        /// Set by DownloadFileCompletedCallback when a download is cancelled or fails. The worker
        /// reads it only after it sees downloadCompleted.
        /// </summary>
        private bool downloadError = false;
        /// <summary>
        /// Once set during a run it stays true until UpdateThread clears it at the start of the
        /// next run. It decides whether filelist.txt is promoted, kept or deleted, and whether Play
        /// gets enabled.
        /// </summary>
        private bool updateError = false; // un file non e' stato aggiornato in questo controllo
        /// <summary>
        /// Keeps a second update thread from starting. It is cleared on every path out of
        /// UpdateThread that does not end the process.
        /// </summary>
        private bool updating;

        /// <summary>
        /// Body of the most recently completed download. It is valid only after downloadCompleted
        /// is true and downloadError is false.
        /// </summary>
        private byte[] tmpZipData;
        /// <summary>
        /// Starts as true and is set by UpdateThread from the platform. It chooses how download
        /// progress is computed and how AppDownloader.exe and client.exe are started.
        /// </summary>
        private bool monoBased = true; // abilitato se il client viene eseguito tramite tecnologia MONO

        public mainForm()
        {
            InitializeComponent();
        }

        #region UItooling
        /// <summary>
        /// Clamps a negative value to 0 and sets the bar, then computes the percentage against
        /// Maximum. The designer leaves Maximum at its default of 100, so a value of 37 shows as
        /// 37%.
        /// </summary>
        private void UpdateProgressBar(int newValue)
        {
            if (newValue < 0)
            {
                newValue = 0;
            }
            prgDownloadStatus.Value = newValue;

            int percent = (int)((double)prgDownloadStatus.Value / prgDownloadStatus.Maximum * 100);
            if (percent < 0)
            {
                percent = 0;
            }

            // Refresh repaints the bar first so the percentage drawn next is not wiped by it. Text
            // drawn through CreateGraphics is not kept and disappears at the bar's next repaint.
            prgDownloadStatus.Refresh();
            using (Graphics g = prgDownloadStatus.CreateGraphics())
            using (Font font = new Font("Arial", 8.25F, FontStyle.Regular))
            {
                // Roughly centres the label: on the 500x32 bar it starts at (240, 9).
                g.DrawString(percent.ToString() + "%", font, Brushes.Black, new PointF(prgDownloadStatus.Width / 2 - 10, prgDownloadStatus.Height / 2 - 7));
            }
        }

        private void UpdateCheckUpdates(bool newValue)
        {
            btnCheckUpdates.Enabled = newValue;
        }

        private void UpdateLaunchFL(bool newValue)
        {
            btnLaunchFL.Enabled = newValue;
        }

        private void StatusAppendText(string text)
        {
            txtStatus.AppendText(text);
        }

        /// <summary>
        /// From a worker thread the append is queued with BeginInvoke and the call returns without
        /// waiting. Messages therefore land in the order they were posted, and on the UI thread the
        /// text is appended at once.
        /// </summary>
        public void SafeStatusAppendText(string text)
        {
            if (txtStatus.InvokeRequired)
            {
                txtStatus.BeginInvoke(new StatusAppendTextCallback(StatusAppendText), new object[] { text });
            }
            else
            {
                StatusAppendText(text);
            }
        }

        #endregion

        #region UpdateChangedTOOLING
        /// <summary>
        /// Runs on the worker thread. It downloads the server list to tmp_filelist.txt and compares
        /// it line by line, by index, with the local filelist.txt. A server line that is new past
        /// the end of the local list, or that differs from the local line at the same index,
        /// triggers a download of that entry. Lines are hash|name; an inserted line shifts every
        /// later index, so all following lines count as changed. Server lines removed from the end
        /// cause nothing.
        /// </summary>
        public void UpdateChangedFilesFunction()
        {
            //Scarico il server file list origine e lo salvo temporaneamente in locale
            WebClient wc = new WebClient();
            // Synchronous; a failure here or in reading either list throws out to UpdateThread,
            // which reports it and ends the run.
            wc.DownloadFile(BASE_URL + "filelist.txt", "tmp_filelist.txt");

            //Apro i file locali e quello scaricato temporaneamente (tmp_filelist.txt)
            string[] originalFileContent = File.ReadAllLines("filelist.txt");
            string[] tempFileContent = File.ReadAllLines("tmp_filelist.txt");

            //Cerco le differenze tra i due elenchi tramite un ciclo for
            for (int i = 0; i < tempFileContent.Length; i++)
            {
                // Each line has its own try, so one bad entry, such as a line without '|' where
                // Split('|')[1] throws, is logged, marks updateError, and the loop moves on.
                try
                {
                    // Se una riga è diversa tra i due file, procedo al download della versione compressa del file variato, andando poi a sostituire quello attuale.
                    if (i > originalFileContent.Length - 1 || tempFileContent[i] != originalFileContent[i])
                    {
                        // il file è differente quindi avvio il download della versione compressa.
                        SafeStatusAppendText("Il file " + tempFileContent[i].Split('|')[1] + " e' cambiato, procedo con il download della nuova versione." + Environment.NewLine);
                        // Clears the shared flags before the async call so the wait loop cannot
                        // see the previous file's result.
                        downloadCompleted = false;
                        downloadError = false;
                        tmpDownloadedData = 0;
                        string[] formattedData = tempFileContent[i].Split('|');

                        WebClient wc1 = new WebClient();
                        Uri fileToDownload = new Uri(BASE_URL + COMPRESSED_URL + formattedData[1].Split('.')[0] + COMPRESSED_EXT);
                        SafeStatusAppendText("Downloading file...." + Environment.NewLine);
                        wc1.DownloadDataCompleted += DownloadFileCompletedCallback;
                        wc1.DownloadProgressChanged += DownloadProgressCallback;
                        // DownloadDataAsync returns at once. The completion and progress callbacks
                        // are not raised on this worker thread, so polling downloadCompleted once
                        // a second with Sleep does not block them.
                        wc1.DownloadDataAsync(fileToDownload, formattedData[1]);
                        while (!downloadCompleted)
                        {
                            Thread.Sleep(1000);
                        }
                        // Reset so the next file starts from a clean state.
                        downloadCompleted = false;
                        wc1.Dispose();
                        if (!downloadError)
                        {
                            SafeStatusAppendText("Decompressione in corso..." + Environment.NewLine);
                            // The zip is read from memory; nothing of the archive itself is
                            // written to disk.
                            MemoryStream ms = new MemoryStream(tmpZipData);

                            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(ms))
                            {
                                ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                                while ((theEntry = s.GetNextEntry()) != null)
                                {

                                    // Directory entries have an empty file name and are skipped.
                                    // Entries that would resolve outside the working directory get
                                    // a null path from ResolveEntryPath and are skipped too.
                                    string fileName = Path.GetFileName(theEntry.Name);
                                    string entryPath = ResolveEntryPath(theEntry.Name);
                                    if (fileName != String.Empty && entryPath != null)
                                    {
                                        // File.Create overwrites any existing file with the
                                        // entry's contents.
                                        using (FileStream streamWriter = File.Create(entryPath))
                                        {
                                            int size = 2048;
                                            byte[] data = new byte[2048];

                                            // Copies the current entry in 2048-byte chunks. A Read
                                            // result of 0 marks the end of that entry, not of the
                                            // archive.
                                            while (true)
                                            {
                                                size = s.Read(data, 0, data.Length);
                                                if (size > 0)
                                                {
                                                    streamWriter.Write(data, 0, size);
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                            streamWriter.Flush();
                                            streamWriter.Close();
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            SafeStatusAppendText("Errore nel download del file." + Environment.NewLine);
                            // The failure keeps the old filelist.txt so this line still counts as
                            // changed on the next check.
                            updateError = true;
                        }
                        // finito il download file
                        SafeUpdateProgressBar(100);
                    }
                }
                catch (Exception ex)
                {
                    // GetBaseException reports the innermost exception of a wrapped failure.
                    SafeStatusAppendText("Errore " + ex.GetBaseException().ToString() + Environment.NewLine);
                    updateError = true;
                }
            }

            //Se tutti i file sono aggiornati cancello il vecchio filelist e rinomino quello scaricato temporaneamente come filelist per far si che sia usato come riferimento in prossime modifiche,
            //altrimenti tengo il vecchio filelist per riscaricare al prossimo controllo i file non aggiornati
            if (!updateError)
            {
                // File.Move throws when the destination exists, so the old list is deleted first.
                // Only a run with no failed line reaches this point.
                File.Delete("filelist.txt");
                File.Move("tmp_filelist.txt", "filelist.txt");
            }
        }
        #endregion

        #region FullDownloadTOOLING
        /// <summary>
        /// Reads filelist.txt one hash|name line at a time. It hashes the local file named in field
        /// 1, compares the result with field 0 through VerifyMD5Hash, and downloads and unpacks the
        /// entry's zip when they differ or the file is missing. Exceptions outside the per-file
        /// hashing leave through the finally, which closes the reader, and reach UpdateThread's
        /// catch, which deletes filelist.txt.
        /// </summary>
        public void FullDownloadFunction()
        {
            // completo download di tutti i files.
            SafeStatusAppendText("Lettura del contenuto della lista dei files..." + Environment.NewLine + Environment.NewLine);
            StreamReader sr = File.OpenText("filelist.txt");
            string hashKey;


            try
            {
                while ((hashKey = sr.ReadLine()) != null)
                {
                    string[] listInformation = hashKey.Split('|');
                    // The bar is reset for each listed file, so it shows per-file progress rather
                    // than overall progress.
                    SafeUpdateProgressBar(0);
                    string localFileName = listInformation[1];
                    SafeStatusAppendText("Nome del file: " + localFileName + Environment.NewLine);
                    bool errorFile = false;
                    string checkLocalMd5Hash = null;
                    try
                    {
                        // Only FileNotFoundException is caught here. When the file is missing,
                        // checkLocalMd5Hash stays null and errorFile forces the download.
                        checkLocalMd5Hash = GenerateMD5.MD5Hash(localFileName);
                    }
                    catch (FileNotFoundException)
                    {
                        errorFile = true;
                    }
                    if (!GenerateMD5.VerifyMD5Hash(checkLocalMd5Hash, listInformation[0]) || errorFile)
                    {
                        // il file è diverso o mancante, avvio il download della versione compressa
                        SafeStatusAppendText("Il file e' cambiato, procedo con il download della nuova versione." + Environment.NewLine);
                        // Cleared before each download so the wait loop and the error check see
                        // only this file's outcome.
                        downloadCompleted = false;
                        downloadError = false;


                        // STEP 1: SCARICO IL FILE E DECOMPRIMO IN LOCALE
                        tmpDownloadedData = 0;
                        {
                            WebClient wc = new WebClient();
                            Uri fileToDownload = new Uri(BASE_URL + COMPRESSED_URL + localFileName.Split('.')[0] + COMPRESSED_EXT);
                            wc.DownloadDataCompleted += DownloadFileCompletedCallback;
                            wc.DownloadProgressChanged += DownloadProgressCallback;
                            wc.DownloadDataAsync(fileToDownload, localFileName);
                            // Same polling wait as in UpdateChangedFilesFunction, with a 500 ms
                            // interval.
                            while (!downloadCompleted)
                            {
                                Thread.Sleep(500);
                            }
                            downloadCompleted = false;
                            wc.Dispose();
                            if (!downloadError)
                            {
                                /* uso memory buffer */
                                SafeStatusAppendText("Decompressione in corso..." + Environment.NewLine);
                                // Unpacks with the same rules as the incremental path: directory
                                // entries and paths outside the working directory are skipped, and
                                // existing files are overwritten.
                                MemoryStream ms = new MemoryStream(tmpZipData);

                                using (ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(ms))
                                {
                                    ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                                    while ((theEntry = s.GetNextEntry()) != null)
                                    {

                                        string fileName = Path.GetFileName(theEntry.Name);
                                        string entryPath = ResolveEntryPath(theEntry.Name);
                                        if (fileName != String.Empty && entryPath != null)
                                        {
                                            using (FileStream streamWriter = File.Create(entryPath))
                                            {
                                                int size = 2048;
                                                byte[] data = new byte[2048];

                                                while (true)
                                                {
                                                    size = s.Read(data, 0, data.Length);
                                                    if (size > 0)
                                                    {
                                                        streamWriter.Write(data, 0, size);
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                                streamWriter.Flush();
                                                streamWriter.Close();
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                SafeStatusAppendText("Errore nel download del file." + Environment.NewLine);
                                // Marks the run as failed; the check after the loop then deletes
                                // filelist.txt.
                                updateError = true;
                            }

                            // finito il download del file
                            SafeUpdateProgressBar(100);
                        }
                    }
                    else
                    {
                        // Hashes match: the bar is filled and a short pause keeps each file's
                        // status readable.
                        SafeUpdateProgressBar(100);
                        SafeStatusAppendText("File aggiornato." + Environment.NewLine);
                        Thread.Sleep(500);
                    }
                }
            }
            finally
            {
                // Runs even when an exception leaves the loop, so the list file is never left
                // open.
                sr.Close();
            }
            if (updateError)
            {
                // un file non e' stato aggiornato: senza filelist il prossimo controllo riverifica tutti i files
                File.Delete("filelist.txt");
            }
        }
        #endregion FullDownloadTOOLING

        #region FileDownloadingTOOLING
        /// <summary>
        /// Progress comes both from the worker and from WebClient callbacks. Neither runs on the UI
        /// thread, so the update is queued with BeginInvoke there.
        /// </summary>
        private void SafeUpdateProgressBar(int newValue)
        {
            if (prgDownloadStatus.InvokeRequired)
            {
                prgDownloadStatus.BeginInvoke(new UpdateProgressBarCallback(UpdateProgressBar), new object[] { newValue });
            }
            else
            {
                UpdateProgressBar(newValue);
            }
        }

        private void SafeUpdateCheckUpdates(Boolean newValue)
        {
            if (btnCheckUpdates.InvokeRequired)
            {
                btnCheckUpdates.BeginInvoke(new UpdateCheckUpdatesCallback(UpdateCheckUpdates), new object[] { newValue });
            }
            else
            {
                UpdateCheckUpdates(newValue);
            }
        }

        private void SafeUpdateLaunchFL(Boolean newValue)
        {
            if (btnLaunchFL.InvokeRequired)
            {
                btnLaunchFL.BeginInvoke(new UpdateLaunchFLCallback(UpdateLaunchFL), new object[] { newValue });
            }
            else
            {
                UpdateLaunchFL(newValue);
            }
        }
        #endregion FileDownloadingTOOLING

        /// <summary>
        /// On Windows the percentage is BytesReceived / TotalBytesToReceive * 100, so 512000 of
        /// 2048000 bytes shows 25. With monoBased set, each event's BytesReceived is added to
        /// tmpDownloadedData, which is reset to 0 before every download. For example, events
        /// reporting 1000 and then 3000 of 10000 bytes give a running 4000, shown as 40.
        /// </summary>
        private void DownloadProgressCallback(object sender, DownloadProgressChangedEventArgs e)
        {
            int ProgressBarPercentage = 0;
            if (monoBased)
            {
                tmpDownloadedData += e.BytesReceived;
                ProgressBarPercentage = (int)((float)tmpDownloadedData / e.TotalBytesToReceive * 100);
            }
            else
            {
                ProgressBarPercentage = (int)((float)e.BytesReceived / e.TotalBytesToReceive * 100);
            }
            SafeUpdateProgressBar(ProgressBarPercentage);
        }

        /// <summary>
        /// Writes downloadError, or tmpZipData on success, before downloadCompleted. The worker,
        /// which reads those only after the flag turns true, then finds them already set.
        /// </summary>
        private void DownloadFileCompletedCallback(object sender, DownloadDataCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                SafeStatusAppendText("Impossibile scaricare il file." + Environment.NewLine);
                downloadError = true;
                downloadCompleted = true;
            }
            else
            {
                // salvataggio temporaneo dati ricevuti
                tmpZipData = e.Result;
                downloadCompleted = true; //bool variazioned i stato
                SafeStatusAppendText(Environment.NewLine);
            }
        }

        /// <summary>
        /// Resolves a zip entry name against the current directory and returns the full path only
        /// when it stays inside it; otherwise it returns null. A separator is appended to the base
        /// first so that, with base C:\game, the path C:\game2\x is not accepted as a prefix match.
        /// An entry named ../x.dll resolves to the parent directory, fails the check and gets null.
        /// </summary>
        private static string ResolveEntryPath(string entryName)
        {
            string baseDir = Path.GetFullPath(Directory.GetCurrentDirectory());
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, entryName));
            return fullPath.StartsWith(baseDir, StringComparison.Ordinal) ? fullPath : null;
        }

        /// <summary>
        /// Unpacks whatever tmpZipData currently holds into the working directory with the same
        /// skip rules as the download paths, writing a blank line to the console after each entry.
        /// It needs a completed download to have filled tmpZipData first.
        /// </summary>
        public void DecompressionThread()
        {
            MemoryStream ms = new MemoryStream(tmpZipData);

            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(ms))
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {

                    string fileName = Path.GetFileName(theEntry.Name);
                    string entryPath = ResolveEntryPath(theEntry.Name);
                    if (fileName != String.Empty && entryPath != null)
                    {
                        using (FileStream streamWriter = File.Create(entryPath))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];

                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                    Console.WriteLine(Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// Worker body for a check run. It records the platform in monoBased and compares the
        /// server's current.txt with softwareVersion. On a mismatch it starts AppDownloader.exe and
        /// ends the process. Otherwise it picks a full re-check or an incremental update, and only
        /// on a run without errors disables the check button and enables Play.
        /// </summary>
        public void UpdateThread()
        {
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Win32S:
                case PlatformID.Win32Windows:
                case PlatformID.Win32NT:
                case PlatformID.WinCE:
                    SafeStatusAppendText("Esecuzione su piattaforma Win32 " +
                                "ver:" + softwareVersion + Environment.NewLine);
                    monoBased = false;
                    break;
                case PlatformID.Unix:
                    SafeStatusAppendText("Esecuzione su piattaforma *nix " +
                                "ver:" + softwareVersion + Environment.NewLine);
                    monoBased = true;
                    break;
                default:
                    SafeStatusAppendText("Esecuzione su piattaforma compatibile con MONO " +
                                "ver:" + softwareVersion + Environment.NewLine);
                    monoBased = true;
                    break;
            }


            // Already set by the click handler; set again so the flag holds for the whole run.
            updating = true;
            // Cleared here because both download paths only ever set it.
            updateError = false;

            // verifico la versione attuale del file in server e verifico se corrisponde alla versione locale.
            try
            {
                WebClient wc = new WebClient();
                // Compared as an exact string, so any difference in current.txt, including a
                // trailing newline, counts as a new version.
                string currentVersion = wc.DownloadString(BASE_URL + "current.txt");
                if (currentVersion != softwareVersion)
                {
                    SafeStatusAppendText("--------------------------------------------------" + Environment.NewLine);
                    SafeStatusAppendText("C'e' una nuova versione del software di update disponibile per il download. E' necessario effettuare l'aggiornamento prima di poter continuare." + Environment.NewLine);
                    SafeStatusAppendText("Versione attuale: " + softwareVersion + " - Nuova versione: " + currentVersion + Environment.NewLine);
                    SafeStatusAppendText("--------------------------------------------------" + Environment.NewLine + Environment.NewLine);
                    updating = false;
                    if (!monoBased)
                    {
                        Thread.Sleep(1000);
                        Process.Start("AppDownloader.exe"); // Applicazione preposta al download degli updates...
                        // The process ends right after the downloader starts, so the return below
                        // is not reached on this path.
                        Environment.Exit(0);
                    }
                    else
                    {
                        Thread.Sleep(1000);
                        Process.Start("mono", "AppDownloader.exe"); // Applicazione preposta al download degli updates...
                        Environment.Exit(0);
                    }
                    return;
                }

            }  // verifico che la versione sia corrente a quella online
            catch (Exception)
            {
                // If the version cannot be checked, the run stops before any local file is
                // touched.
                SafeStatusAppendText("Impossibile verificare la versione del software sul server." + Environment.NewLine);
                updating = false;
                return;
            }


            // inizializzo dati per aggiornamento
            bool fullDownload = false;
            // A user-requested full re-check; the file probe below can also force one.
            if (chkForce.Checked)
            {
                // Forzatura effettuato su richiesta, riscarico i files tramite Force richiesto dall'utente.
                fullDownload = true;
            }
            try
            {
                // Opening fails for any reason, usually because the file is absent, and that
                // switches to a full download.
                FileStream fs = new FileStream("filelist.txt", FileMode.Open);
                fs.Close();
            }
            catch (Exception)
            {
                fullDownload = true;
            }
            if (fullDownload)
            {
                // scarico e salvo filelist.txt dal server su computer locale del client
                try
                {
                    WebClient wc = new WebClient();
                    // Overwrites the local list with the server's so every entry is checked
                    // against it. An exception from FullDownloadFunction also lands in the catch
                    // below.
                    wc.DownloadFile(BASE_URL + "filelist.txt", "filelist.txt");
                    FullDownloadFunction();
                }
                catch (Exception fileDownloadError)
                {
                    SafeStatusAppendText(fileDownloadError.ToString());
                    File.Delete("filelist.txt"); // senza filelist il prossimo controllo riverifica tutti i files
                    updating = false;
                    return;
                }
            }
            else
            {
                try
                {
                    WebClient wc1 = new WebClient();
                    // The server list's bytes are hashed and compared with the local filelist.txt.
                    // Only when they differ does the line-by-line update run, so local files
                    // changed behind an unchanged list are found only through the force checkbox.
                    byte[] data = wc1.DownloadData(BASE_URL + "filelist.txt");
                    string md5Online = GenerateMD5.MD5Hash(data);
                    string md5Offline = GenerateMD5.MD5Hash("filelist.txt");
                    if (!GenerateMD5.VerifyMD5Hash(md5Online, md5Offline))
                    {
                        UpdateChangedFilesFunction();
                    }
                }
                catch (Exception fileDownloadError)
                {
                    SafeStatusAppendText(fileDownloadError.ToString());
                    updating = false;
                    return;
                }
            }
            // After a failed run the check button stays enabled and Play stays disabled, so the
            // user can simply try again.
            if (updateError)
            {
                updating = false;
                SafeStatusAppendText(Environment.NewLine + "Copia locale non sincronizzata." + Environment.NewLine);
                return;
            }
            SafeStatusAppendText(Environment.NewLine + "Copia locale sincronizzata." + Environment.NewLine);
            updating = false;
            // Success is the only path that enables Play.
            SafeUpdateCheckUpdates(false);
            SafeUpdateLaunchFL(true);
        }

        #region ApplicationTOOLING
        /// <summary>
        /// Sets updating before the thread starts, so a quick second click is ignored. A new Thread
        /// is a foreground thread by default, so closing the window does not end the process until
        /// the run finishes.
        /// </summary>
        private void btnCheckUpdates_Click(object sender, EventArgs e)
        {
            if (!updating)
            {
                // lancio un thread asincrono per la parte update.
                updating = true;
                Thread updateInBackground = new Thread(UpdateThread);
                updateInBackground.Start();
            }
        }

        /// <summary>
        /// Clears the designer's welcome text; Play stays disabled until a check run succeeds.
        /// </summary>
        private void mainForm_Load(object sender, EventArgs e)
        {
            txtStatus.Clear();
            updating = false;
            btnLaunchFL.Enabled = false;
        }

        /// <summary>
        /// Uses monoBased as set by the last check run: on Windows client.exe is started directly,
        /// otherwise through wine. In both cases the launcher exits.
        /// </summary>
        private void btnLaunchFL_Click(object sender, EventArgs e)
        {
            if (!monoBased)
            {
                Process.Start("client.exe");
                Environment.Exit(0);
            }
            else
            {
                txtStatus.AppendText(Environment.NewLine + "Esecuzione del client di Ultima Online tramite l'ausilio di Wine." + Environment.NewLine);
                Process.Start("wine", "client.exe");
                Environment.Exit(0);
            }
        }
        #endregion ApplicationTOOLING       

        /// <summary>
        /// Any toggle, on or off, disables Play and re-enables the check button, so a new check
        /// must run before launching.
        /// </summary>
        private void chkCheckedChange(object sender, EventArgs e)
        {
            btnLaunchFL.Enabled = false;
            btnCheckUpdates.Enabled = true;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void txtStatus_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens a fixed web page through the shell's default handler.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://game-server.example/category/news/");
        }

    }
}
