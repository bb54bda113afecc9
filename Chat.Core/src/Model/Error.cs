/*
 * Wraps a single error message returned under an error key.
 */
namespace Chat.Core.Model
{
    public class RootobjectError
    {
        public Error error { get; set; }
    }

    public class Error
    {
        public string message { get; set; }
    }

}
