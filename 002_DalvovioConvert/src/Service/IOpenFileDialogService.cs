/*
 * Wraps the platform open-file dialog. ShowDialog returns a nullable bool, so only an explicit
 * true gives back the chosen path.
 */
using Microsoft.Win32;

namespace Dalvovio.Service
{
    public class IOpenFileDialogService : IOpenFileDialog
    {
        public string Show(string title, string initialDirectory, string filter)
        {
            OpenFileDialog dialog = new OpenFileDialog { Title = title, InitialDirectory = initialDirectory, Filter = filter };
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }
    }
}
