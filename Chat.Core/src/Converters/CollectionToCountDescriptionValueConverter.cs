/*
 * Appends a contact collection's count to the binding parameter, so "Members: " with 3 items gives
 * "Members: 3"; a non-string parameter becomes null and yields just "3".
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using Chat.Core.Model;
using Cirrious.CrossCore.Converters;

namespace Chat.Core.Converters
{
    public class CollectionToCountDescriptionValueConverter : MvxValueConverter<ObservableCollection<Contact>, string>
    {
        protected override string Convert(ObservableCollection<Contact> value, Type targetType, object parameter, CultureInfo culture)
        {
            var label = parameter as string;
            var count = value.Count;

            return label + count;
        }
    }
}
