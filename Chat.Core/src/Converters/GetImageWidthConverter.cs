/*
 * Computes the display width of an image message from a base width passed as the parameter: plain
 * images use the base width, and extended images are scaled so that their height does not exceed
 * it.
 */
using System;
using System.Globalization;
using Chat.Core.Model;
using Cirrious.CrossCore.Converters;

namespace Chat.Core.Converters
{
    public class GetImageWidthConverter : MvxValueConverter<Message, double>
    {
        protected override double Convert(Message msg, Type targetType, object parameter, CultureInfo culture)
        {
            double normalWidth;

            // The parameter must parse as a double under the current culture, or an
            // ArgumentException is thrown.
            if (!double.TryParse(parameter as string, out normalWidth))
            {
                throw new ArgumentException(string.Format("{0} is invalid", "parameter"));
            }

            if (msg.ContentType == ContentType.Image)
            {
                return normalWidth;
            }
            else if (msg.ContentType == ContentType.ImageEx)
            {
                // A missing or zero dimension falls back to the base width. With base 200, height
                // 400 and width 300, the result is 200 * 300 / 400 = 150; with height 150, the
                // width of 300 is returned unchanged.
                var iHeight = msg.MediaBody.height > 0 ? msg.MediaBody.height : normalWidth;
                var iWidth = msg.MediaBody.width > 0 ? msg.MediaBody.width : normalWidth;

                return (iHeight > normalWidth) ? normalWidth * iWidth / iHeight : iWidth;
            }

            // Any content type other than the two image types throws.
            throw new InvalidOperationException("this can only be called for a image content type");
        }
    }
}
