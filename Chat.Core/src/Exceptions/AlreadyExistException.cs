/*
 * Exception whose message is the field name, a space, then a suffix.
 */
using System;

namespace Chat.Core.Exceptions
{
    public class AlreadyExistException : Exception
    {
        public AlreadyExistException(string fieldName, string field = "уже существует")
            : base($"{fieldName} {field}") { }
    }
}
