/*
 * Holds a list of email addresses and a list of phone numbers. Both references are fixed at
 * construction, but the lists themselves stay mutable.
 */
using System.Collections.Generic;

namespace Chat.Core.Model
{
    public class AddressBookData
    {
        public AddressBookData(List<string> emails, List<string> phones)
        {
            this.EMails = emails;
            this.Phones = phones;
        }

        public List<string> EMails { get; private set; }

        public List<string> Phones { get; private set; }
    }
}
