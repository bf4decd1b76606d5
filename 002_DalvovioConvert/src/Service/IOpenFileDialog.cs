namespace Dalvovio.Service
{
    public interface IOpenFileDialog
    {
        /// <summary>
        /// Returns the chosen path, or null when cancelled.
        /// </summary>
        string Show(string title, string initialDirectory, string filter);
    }
}
