/*
 * IsValid is true only for a non-null object whose key, session and token are all non-empty and
 * not only whitespace.
 */
using Chat.Core.Model;

namespace Chat.Core
{
	public static class VideoCallSytaLiaExtensions
	{
		public static bool IsValid(this VideoCallSytaLiaObject value)
		{
			return value != null && !string.IsNullOrWhiteSpace(value.key) && !string.IsNullOrWhiteSpace(value.session) && !string.IsNullOrWhiteSpace(value.token);
		}
	}
}
