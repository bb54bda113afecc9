/*
 * Holds one named attribute whose raw values arrive as untyped objects, and renders them through
 * the value property as display text chosen by the type tag. The rendered text is rebuilt on each
 * read and, being JsonIgnore, is never serialized.
 */
using System;
using System.Text;
using Chat.Core.Helpers;
using Newtonsoft.Json;

namespace Chat.Core.Model
{
    public class Additional_Attributes
    {
        public string name { get; set; }
        public object[] values { get; set; }
        public string type { get; set; }

        [JsonIgnore]
        public string value
        {
            get
            {
                // A null or empty list gives an empty string before the type is looked at; any
                // type other than string, date or number also ends with an empty string.
                if(values == null || values.Length == 0)
                    return string.Empty;

                var builder = new StringBuilder();
                // Only the string case joins without a trailing line break; date and number add
                // each entry with AppendLine, so the numbers 3 and 4 give "3", newline, "4",
                // newline.
                switch(type)
                {
                    case "string":
                        return string.Join(Environment.NewLine, values);

                    case "date":
                        foreach(var value in values)
                        {
                            // Each value is divided by 1000 before FromUnixTime, so 1700000000000
                            // becomes 1700000000, and the result is shown with the short date
                            // pattern "d".
                            builder.AppendLine((Convert.ToDouble(value) / 1000d).FromUnixTime().ToString("d"));
                        }
                        return builder.ToString();

                    case "number":
                        foreach(var value in values)
                        {
                            builder.AppendLine(Convert.ToDouble(value).ToString());
                        }
                        return builder.ToString();
                }

                return string.Empty;
            }
        }
    }
}
