namespace Dalvovio.Service
{
    public interface ISaveFileDialog
    {
        /// <summary>
        /// Returns the chosen path, or null when cancelled.
        /// </summary>
        string Show(string title, string initialDirectory, string fileName, string filter);
    }
}
