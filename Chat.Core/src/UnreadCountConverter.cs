using Cirrious.CrossCore.Converters;
using System;
using System.Globalization;
using Cirrious.CrossCore;
using System.Net.Http;

namespace Chat.Core
{   
    public class UnreadCountConverter : MvxValueConverter<int>
    {
        protected override object Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, parameter);
        }

        /// <summary>
        /// Appends the count only when it is positive. For example, "Chats" with 3 gives "Chats
        /// (3)". Zero or a negative count gives the bare parameter, and a null parameter gives an
        /// empty string.
        /// </summary>
        public string Convert(int value, object parameter)
        {
            if (value > 0)
            {
                return string.Format("{0} ({1})", parameter, value);
            }
            return (parameter ?? string.Empty).ToString();
        }
    }
}
