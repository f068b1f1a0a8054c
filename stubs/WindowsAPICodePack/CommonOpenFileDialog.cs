// Stand-in for the folder picker of the Windows API Code Pack, of which no package is served here.
// It hands the choice on to System.Windows.Forms.FolderBrowserDialog.
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    /// <summary>
    /// How the dialog ended.
    /// </summary>
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2
    }

    public class CommonOpenFileDialog
    {
        public bool EnsureReadOnly { get; set; }

        public bool IsFolderPicker { get; set; }

        public bool AllowNonFileSystemItems { get; set; }

        /// <summary>
        /// The chosen folder, set only when the dialog ends with Ok.
        /// </summary>
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return CommonFileDialogResult.Cancel;
                }

                FileName = dialog.SelectedPath;
                return CommonFileDialogResult.Ok;
            }
        }
    }
}
