/*
 * Exposes two commands for picking an image, one of them from the camera.
 */
using System.Windows.Input;
using Cirrious.CrossCore;

namespace Chat.Core
{
    public interface IChoosePictureViewModel
    {
        /*Pick Image */
        ICommand PickImage { get; }
        ICommand PickImageFromCamera { get; }
    }
}
