// Stands in for the phone's picture and video chooser: asks on the console for a file path and copies that file in.
using System;
using System.Buffers.Binary;
using System.IO;
using Chat.Core.Interfaces;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.File;

namespace Chat.Host
{
    public class PictureChooserTask : IMvxPictureChooserTaskImproved
    {
        /// <summary>
        /// Shared with the input loop, whose next typed line answers the questions asked here.
        /// </summary>
        private readonly Terminal _terminal;

        public PictureChooserTask(Terminal terminal)
        {
            _terminal = terminal;
        }

        public void ChoosePictureFromLibraryWithCrop(string imageId, int maxPixelDimension, int percentQuality, Action<string, int, int, byte[], long> pictureAvailable, Action assumeCancelled = null)
        {
            Pick("image file path", imageId, bytes =>
            {
                // Width comes first, then height; a file that is neither PNG nor JPEG still
                // arrives, as 0 x 0.
                var size = ImageSize(bytes);
                pictureAvailable(imageId, size.Item1, size.Item2, bytes, bytes.LongLength);
            }, assumeCancelled);
        }

        public void TakePictureWithCrop(string imageId, int maxPixelDimension, int percentQuality, Action<string, int, int, byte[], long> pictureAvailable, Action assumeCancelled = null)
        {
            // A picture from the camera is also answered by a typed file path, through the same
            // prompt and callback.
            ChoosePictureFromLibraryWithCrop(imageId, maxPixelDimension, percentQuality, pictureAvailable, assumeCancelled);
        }

        public void TakeVideo(string videoId, Action<string, long> videoAvailable, Action assumeCancelled = null)
        {
            Pick("video file path", videoId, bytes => videoAvailable(videoId, DurationInSeconds(bytes)), assumeCancelled);
        }

        private async void Pick(string what, string storeId, Action<byte[]> available, Action cancelled)
        {
            // The method resumes only when a line comes back, so its callers return at once.
            var path = (await _terminal.AskAsync("[Choose] " + what + " (empty to cancel):")).Trim();
            // An empty answer cancels quietly, and a path to no file prints a note first; both
            // call the cancel callback if one was given.
            if (path.Length == 0 || !File.Exists(path))
            {
                if (path.Length > 0)
                    _terminal.WriteLine("[Choose] no such file: " + path);
                cancelled?.Invoke();
                return;
            }
            var bytes = File.ReadAllBytes(path);
            // The bytes are stored under the caller's id before the callback runs, so the store
            // already holds the file when the callback hears of it.
            Mvx.Resolve<IMvxFileStore>().WriteFile(storeId, bytes);
            available(bytes);
        }

        // The clip's length from an MP4's movie header (mvhd: version, times, time scale, duration); other files give 0.
        private static long DurationInSeconds(byte[] b)
        {
            // The bound keeps the last read, an 8-byte duration ending 35 bytes past the tag,
            // inside the array.
            for (int i = 0; i + 36 < b.Length; i++)
            {
                if (b[i] != 'm' || b[i + 1] != 'v' || b[i + 2] != 'h' || b[i + 3] != 'd')
                    continue;
                // Version byte 1 means 64-bit times, so the time scale sits at +24 and the
                // duration at +28 instead of +16 and +20.
                var longTimes = b[i + 4] == 1;
                var scale = BinaryPrimitives.ReadUInt32BigEndian(b.AsSpan(i + (longTimes ? 24 : 16)));
                var duration = longTimes ? BinaryPrimitives.ReadUInt64BigEndian(b.AsSpan(i + 28)) : BinaryPrimitives.ReadUInt32BigEndian(b.AsSpan(i + 20));
                // Whole seconds, truncated: a scale of 1000 and a duration of 90500 give 90, and a
                // zero scale gives 0 instead of dividing.
                return scale == 0 ? 0 : (long)(duration / scale);
            }
            return 0;
        }

        // Width and height from a PNG or JPEG header; other files give 0 x 0.
        private static Tuple<int, int> ImageSize(byte[] b)
        {
            // Big-endian width at bytes 16 to 19 and height at 20 to 23.
            if (b.Length > 24 && b[0] == 0x89 && b[1] == 'P')
                return Tuple.Create(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
            // Each step skips the two marker bytes plus the segment's big-endian length, e.g. a
            // length of 16 at i = 2 moves i to 20.
            for (int i = 2; b.Length > 1 && b[0] == 0xFF && b[1] == 0xD8 && i + 9 < b.Length; i += 2 + (b[i + 2] << 8 | b[i + 3]))
            {
                // The frame header holds height before width, so the two pairs are swapped to
                // return width first.
                if (b[i + 1] >= 0xC0 && b[i + 1] <= 0xC3)
                    return Tuple.Create(b[i + 7] << 8 | b[i + 8], b[i + 5] << 8 | b[i + 6]);
            }
            return Tuple.Create(0, 0);
        }
    }
}
