/*
 * Wraps the platform save-file dialog with a preset file name; only an explicit true from
 * ShowDialog returns the chosen path, anything else returns null.
 */
using Microsoft.Win32;

namespace Dalvovio.Service
{
    public class ISaveFileDialogService : ISaveFileDialog
    {
        public string Show(string title, string initialDirectory, string fileName, string filter)
        {
            SaveFileDialog dialog = new SaveFileDialog { Title = title, InitialDirectory = initialDirectory, FileName = fileName, Filter = filter };
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }
    }
}
