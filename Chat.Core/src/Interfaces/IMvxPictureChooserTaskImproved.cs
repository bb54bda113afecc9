/*
 * Extends the MvvmCross picture chooser with cropped library and camera picks and with video
 * capture. Results arrive through callbacks rather than return values, and an optional action
 * covers the cancelled case.
 */
using Cirrious.MvvmCross.Plugins.PictureChooser;
using System;

namespace Chat.Core.Interfaces
{
    public interface IMvxPictureChooserTaskImproved : IMvxPictureChooserTask
    {
        void ChoosePictureFromLibraryWithCrop(string imageId, int maxPixelDimension, int percentQuality, Action<string, int, int, byte[], long> pictureAvailable, Action assumeCancelled = null);

        void TakePictureWithCrop(string imageId, int maxPixelDimension, int percentQuality, Action<string, int, int, byte[], long> pictureAvailable, Action assumeCancelled = null);

        void TakeVideo(string videoId, Action<string, long> videoAvailable, Action assumeCancelled = null);
    }
}
