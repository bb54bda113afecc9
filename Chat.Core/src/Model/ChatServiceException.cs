/*
 * Exception carrying a reason message, optionally wrapping the exception that caused it.
 */
using System;

namespace Chat.Core.Model
{
	public class ChatServiceException : Exception
	{
		public ChatServiceException(string reason, Exception inner) : base(reason, inner){}
		public ChatServiceException(string reason) : this(reason, null){}
	}
}
