/*
 * Dialog kinds; IMessageBoxDalvovio uses the member's name as the window title.
 */
namespace Dalvovio.Service
{
    public enum Type
    {
        Information,
        Warning,
        Error
    }
}
