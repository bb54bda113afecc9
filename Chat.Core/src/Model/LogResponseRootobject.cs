/*
 * Holds a log response record: its id, its name, and its creation and update times typed as
 * DateTime.
 */
using System;

namespace Chat.Core.Model
{
    public class LogResponseRootobject
    {
        public int id { get; set; }
        public string name { get; set; }
        public DateTime created_at { get; set; }
        public DateTime updated_at { get; set; }
   }
}
