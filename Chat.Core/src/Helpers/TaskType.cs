/*
 * Download is 0 and Upload follows as 1.
 */
namespace Chat.Core.Helpers
{
    public enum TaskType
    {
        Download = 0,
        Upload,
    }
}
