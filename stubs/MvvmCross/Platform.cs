// Stands in for MvvmCross 3 Cirrious.MvvmCross.Platform (lifetime), the PictureChooser plugin's task interface and Cirrious.CrossCore.UI.
using System;

namespace Cirrious.MvvmCross.Platform
{
    public enum MvxLifetimeEvent
    {
        Launching,
        ActivatedFromMemory,
        ActivatedFromDisk,
        Deactivated,
        Closing
    }

    public class MvxLifetimeEventArgs : EventArgs
    {
        public MvxLifetimeEventArgs(MvxLifetimeEvent lifetimeEvent)
        {
            LifetimeEvent = lifetimeEvent;
        }

        public MvxLifetimeEvent LifetimeEvent { get; private set; }
    }

    public interface IMvxLifetime
    {
        event EventHandler<MvxLifetimeEventArgs> LifetimeChanged;
    }

    // Registered by the host, which calls FireLifetimeChanged when the app moves between states.
    public class MvxLifetime : IMvxLifetime
    {
        public event EventHandler<MvxLifetimeEventArgs> LifetimeChanged;

        public void FireLifetimeChanged(MvxLifetimeEvent lifetimeEvent)
        {
            var handler = LifetimeChanged;
            if (handler != null)
                handler(this, new MvxLifetimeEventArgs(lifetimeEvent));
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.PictureChooser
{
    public interface IMvxPictureChooserTask
    {
    }
}

namespace Cirrious.CrossCore.UI
{
    // Keeps the namespace, which the core imports, present in this assembly.
    internal static class MvxUINamespace
    {
    }
}
