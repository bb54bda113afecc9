/*
 * Quick registration profile response carrying an error object.
 */
namespace Chat.Core.Model
{
   public class QuickRegistrationProfileResponse
    {
       public AuthError error { get; set; }
    }
}
