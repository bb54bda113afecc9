/*
 * Exception whose message joins the given text and a suffix with a space.
 */
using System;

namespace Chat.Core.Exceptions
{
    public class NotFoundException : Exception
    {
        public NotFoundException(string message, string field = "не найден")
            : base($"{message} {field}") { }
    }
}
