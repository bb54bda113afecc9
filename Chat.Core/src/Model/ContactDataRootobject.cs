/*
 * Models a contact as the server sends it, along with a wrapper and a short form holding only name
 * and email. Server fields are plain properties. The [JsonIgnore] members stay local and are never
 * serialized. Other code fills emails and phones, while name, the joined strings and
 * IsValidServerContact are computed from the other fields.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Linq;
using Chat.Core.Helpers;

namespace Chat.Core.Model
{
    public class ContactDataRootobject
    {
        public ContactData contact { get; set; }
    }

	public class ContactDataShort
	{
		public string first_name { get; set; }
		public string last_name { get; set; }
		public string email { get; set; }
	}

    public class ContactData
    {
        /// <summary>
        /// Every new contact starts with a fixed app_name. Deserialization replaces it only when
        /// the JSON carries an app_name.
        /// </summary>
        public ContactData()
        {
            app_name = "HipaaChat";
        }
        public int id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string title { get; set; }
        public OrganizationData[] organizations { get; set; }
        public string location { get; set; }
        public string url { get; set; }
        public string[] digests { get; set; }
        public string shared_key { get; set; }
        public string app_name { get; set; }

        public string email { get; set; }

		public override string ToString()
		{
			return StringHelper.FormatEx("contact {0}. {1}", id,name);
		}

		[JsonIgnore]
		public string name
		{
			get
			{
				// A name takes priority over other contact details. First "Ann" and last "Lee"
				// gives "Ann Lee". With only first "Ann" the result is "Ann ", because null joins
				// as empty. Without any name it falls back to the first email, then the first
				// phone, then empty.
				if (!string.IsNullOrWhiteSpace(first_name) || !string.IsNullOrWhiteSpace(last_name))
					return string.Join(" ", first_name, last_name);
				else if (emails != null && emails.Length > 0)
					return emails[0];
				else if (phones != null && phones.Length > 0)
					return phones[0];
				else
					return string.Empty;
			}
		}

        [JsonIgnore]
        public string[] emails { get; set; }
        [JsonIgnore]
        public string[] phones { get; set; }

        [JsonIgnore]
        public string digest_hashset
        {
            get
            {
                // Returns null when digests is null, and an empty string for an empty array.
                if (digests == null)
                    return null;

                return string.Join(";", digests);
            }
        }
        [JsonIgnore]
        public string emailsString
        {
            get
            {
                if (emails == null)
                    return null;

                return string.Join(";", emails);
            }
        }
        [JsonIgnore]
        public string phonesString
        {
            get
            {
                if (phones == null)
                    return null;

                return string.Join(";", phones);
            }
        }

        [JsonIgnore]
        public bool IsValidServerContact
        {
            get
            {
                // An id of 0 passes whatever the name. A positive id needs a non-blank name, and a
                // negative id always fails.
                return id == 0 || (id > 0 && !string.IsNullOrWhiteSpace(name));
            }
        }
    }
}
