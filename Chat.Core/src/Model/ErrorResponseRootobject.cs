/*
 * Error payload whose errors object holds a string array under name.
 */
namespace Chat.Core.Model
{
	public class ErrorResponseRootobject
	{
		public ErrorsResponse errors {get; set;}
	}

	public class ErrorsResponse
	{		
        public string[] name { get; set; }
	}										
}
