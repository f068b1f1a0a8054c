using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace SelbeRia.Helpers
{
    /// <summary>
    /// File dialogs and text-file helpers; every member is static.
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// Ultimo path aperto.
        /// </summary>
        public static string LastOpenPath = "";

        /// <summary>
        /// One lock is shared by every WriteToFile call, so writes from threads of this process do
        /// not interleave. It does nothing about other processes.
        /// </summary>
        private static object lockObject = new object();

        /// <summary>
        /// Scrive testo in un file solo se il file non è già aperto da qualche altra parte
        /// </summary>
        public static string WriteToFile(string path, string text, bool append = true)
        {
            lock (lockObject)
            {
                // A null, empty or blank path writes nothing and returns an empty string.
                if (string.IsNullOrWhiteSpace(path)) return "";
                // A bare file name has no folder part and goes to the working folder.
                if (Path.GetDirectoryName(path) != "" && !Directory.Exists(Path.GetDirectoryName(path)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                }

                // Scrive per linee solo se il file non è già in uso.
                // The result is empty on success and holds the exception message when the write
                // fails, so callers test for an empty string.
                try
                {
                    using (var sw = new StreamWriter(path, append))
                    {
                        sw.WriteLine(text);
                        // WriteLine appends a newline after the text. Close flushes it to disk.
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    return e.Message;
                }
            }
            return "";
        }

        /// <summary>
        /// Legge un file di testo.
        /// </summary>
        public static string ReadTextFile(string path)
        {
            // On .NET Framework, Encoding.Default is the system ANSI code page, not UTF-8.
            return ReadTextFile(path, Encoding.Default);
        }

        /// <summary>
        /// Legge un file di testo.
        /// </summary>
        public static string ReadTextFile(string path, Encoding enc)
        {
            // http://stackoverflow.com/questions/3125288/how-to-convert-filestream-to-byte-in-c-sharp
            byte[] fileBytes;
            try
            {
                // FileMode.Open needs an existing file. With the default sharing it also fails
                // while another process has the file open for writing. Both cases end in the
                // catch.
                using (var fs = new FileStream(path, FileMode.Open))
                {
                    var filelength = (int)fs.Length;
                    fileBytes = new byte[filelength];
                    fs.Read(fileBytes, 0, filelength);
                }
            }
            catch (Exception ex)
            {
                // Se il file è in uso, non riesce ad effettuare il dump. Restituisce array vuoto.
                DialogHelper.PopUpError(ex, "");
                // Every failure shows an error box and yields an empty string, the same as an
                // empty file.
                fileBytes = new byte[] { };
            }

            return enc.GetString(fileBytes);
        }

        /// <summary>
        /// Restituisce il path per effettuare l'apertura
        /// </summary>
        public static string GetOpenPath()
        {
            return GetOpenPath("");
        }

        /// <summary>
        /// Restituisce il path per effettuare l'apertura
        /// </summary>
        public static string GetOpenPath(string filter)
        {
            return GetOpenPath(filter, "");
        }

        /// <summary>
        /// Restituisce il path per effettuare l'apertura
        /// </summary>
        public static string GetOpenPath(string filter, string defaultPath)
        {
            // InitialDirectory takes the folder part of defaultPath, so a full file path works.
            // Empty leaves the dialog's own default.
            var openFileDialog = new OpenFileDialog {
                Filter = filter,
                InitialDirectory = string.IsNullOrWhiteSpace(defaultPath) ? "" : Path.GetDirectoryName(defaultPath)
            };

            // ShowDialog returns bool?; only an explicit true gives a path, cancel gives an empty
            // string.
            return openFileDialog.ShowDialog() == true ? openFileDialog.FileName : "";
        }

        /// <summary>
        /// Restituisce il path della cartella
        /// </summary>
        public static string GetOpenFolderPath()
        {
            // LastOpenPath changes only here, and only when the folder picker ends with Ok.
            var openFolderDialog = new CommonOpenFileDialog { EnsureReadOnly = true, IsFolderPicker = true, AllowNonFileSystemItems = true };

            if (openFolderDialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                LastOpenPath = openFolderDialog.FileName;
                return openFolderDialog.FileName;
            }

            return "";

        }

        /// <summary>
        /// Restituisce il path per effettuare il salvataggio
        /// </summary>
        public static string GetSavePath(string filter, string defaultName, string defaultPath)
        {
            // Null and blank values become empty, so the Trim below never sees null.
            if (string.IsNullOrWhiteSpace(filter)) filter = "";
            if (string.IsNullOrWhiteSpace(defaultName)) defaultName = "";
            if (string.IsNullOrWhiteSpace(defaultPath)) defaultPath = "";

            var saveFileDialog = new SaveFileDialog {
                Filter = filter,
                FileName = defaultName.Trim(' '),
                InitialDirectory = string.IsNullOrWhiteSpace(defaultPath) ? "" : Path.GetDirectoryName(defaultPath)
            };

            return saveFileDialog.ShowDialog() == true ? saveFileDialog.FileName : "";
        }

        /// <summary>
        /// Ci permette di aprire più file in una direcory ben specificata
        /// </summary>
        public static IEnumerable<string> GetMultipleFilePath(string filter = null, string defaultPath = null)
        {
            if (string.IsNullOrWhiteSpace(filter)) filter = "";
            if (string.IsNullOrWhiteSpace(defaultPath)) defaultPath = "";

            var openFileDialog = new OpenFileDialog {
                Filter = filter,
                InitialDirectory = string.IsNullOrWhiteSpace(defaultPath) ? "" : Path.GetDirectoryName(defaultPath),
                Multiselect = true
            };

            // Cancel yields an empty array, never null.
            return openFileDialog.ShowDialog() == false ? new string[] { } : openFileDialog.FileNames;
        }

        /// <summary>
        /// Restituisce il contenuto di un elenco di file.
        /// </summary>
        public static IEnumerable<string> ReadMultipleTextFiles(IEnumerable<string> paths)
        {
            // ToList reads every file now. Each failing file pops its own error box and
            // contributes an empty string.
            return paths.Select(ReadTextFile).ToList();
        }

        /// <summary>
        /// Restituisce un elenco di [FILEPATH=TEXT].
        /// </summary>
        public static Dictionary<string, string> ReadMultipleTextFilesToDictionary(IEnumerable<string> paths)
        {
            // A duplicate path makes ToDictionary throw ArgumentException.
            return paths.ToDictionary(path => path, ReadTextFile);
        }

        /// <summary>
        /// Restituisce il dump di un file.
        /// </summary>
        public static string GetTextFile(string filter = null, string defaultPath = null, Encoding enc = null)
        {
            var path = GetOpenPath(filter, defaultPath);

            // A cancelled dialog gives an empty path and an empty text, with no error box.
            if (path == "") return "";

            // A null encoding falls back to Encoding.Default.
            return ReadTextFile(path, enc ?? Encoding.Default);
        }

        /// <summary>
        /// Restituisce il totale di file per ogni tipo di [EXT].
        /// </summary>
	    /// <returns>Array delle var-&gt; value paire del tipo [EXT] -&gt; Totale [EXT]</returns>
        public static IEnumerable<FileTypeInfo> GetFolderData(string folder)
        {
            var directoryInfo = new DirectoryInfo(folder);

            // Walks all subfolders. A subfolder that cannot be read makes GetFiles throw for the
            // whole call.
            var files = directoryInfo.GetFiles("*", SearchOption.AllDirectories);

            // Cerco di creare una var-> value paire tra extension e numero file.
            var fileTypes = files.GroupBy(f => f.Extension).Select(extensions => new { FileType = extensions }).ToList();

            // Cerco di dumpare il tutto per riconverterlo.
            var result = new List<FileTypeInfo>();
            foreach (var fileType in fileTypes)
            {
                // Conto il totale degli elementi, cercando se ha gia i doppioni.
                var count = files.Where(a => a.Extension == fileType.FileType.Key).Count();

                result.Add(new FileTypeInfo { FileType = fileType.FileType.Key, Count = count });
            }

            return result;
        }
    }
}
