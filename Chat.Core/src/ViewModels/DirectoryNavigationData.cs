/*
 * Holds one directory navigation step: the target id, optional search text and extra data, display
 * titles, and the paging and loading state of the entries shown. The equality operators compare
 * only the destination id, so two steps to the same destination match whatever their search text
 * or page.
 */
using Chat.Core.Helpers;
using Chat.Core.Model;

namespace Chat.Core.ViewModels
{
    [System.Diagnostics.DebuggerDisplay("Dest: {Destination}, search: {SearchText}, title: {EntryTitle}, parent: {ParentEntryTitle}")]
    public class DirectoryNavigationData 
    {
        public DirectoryNavigationData(long destination, object extraInfo, string searchString = null)
        {
            Destination = destination;
            ExtraInfo = extraInfo;
            SearchText = searchString;
        }

        public long Destination { get; set; }
        public string SearchText { get; set; }
        public object ExtraInfo { get; set; }

        public bool IsGroup {
            get { return Destination.IsGroup (); }
        }

        public bool HasValue {
            // A destination of -1 or higher counts as set, and Empty uses long.MinValue so that it
            // reports false.
            get { return Destination >= -1; }
        }

        public string EntryTitle {get;set;}
        public string ParentEntryTitle {get;set;}

        public static bool operator == (DirectoryNavigationData a, DirectoryNavigationData b)
        {
            // Two references to the same object, or two nulls, are equal; one null is not equal to
            // anything else.
            if (object.ReferenceEquals (a, b))
                return true;
            if ((object)a == null || (object)b == null)
                return false;

            return a.Destination == b.Destination;
        }

        public static bool operator != (DirectoryNavigationData a, DirectoryNavigationData b)
        {
            return !(a == b);
        }

        public int Page { get; set; }
        public bool MorePagesOnServer { get; set; }
        /// <summary>
        /// Setting true adds one to a counter and setting false takes one away, so overlapping
        /// loads keep this true until each has cleared; for example, true, true, false still reads
        /// true.
        /// </summary>
        public bool LoadingMore { get { return LoadingCount > 0; } set { if (value) LoadingCount++; else LoadingCount--;  }  }
        public bool InternalLoadingMore { get; set; }

        public int LoadingCount { get; set; }

        public ObservableCollectionEx<DirectoryEntry> DirectoryEntries { get;set;}

        public static DirectoryNavigationData Empty {
            // Each read builds a new instance, so test against it with == (which compares
            // destinations) rather than by reference.
            get { return new DirectoryNavigationData (long.MinValue, null, null); }
        }
    
    }
}
