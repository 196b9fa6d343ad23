/*
 * Wraps a native target-list entry pointer and its index so a UI can bind to the entry, reading
 * the target's name straight from native memory on every access.
 */
using System.Windows.Media.Imaging;

namespace HauntedGame
{
    internal unsafe class MLandscapeTargetListWrapper : System.ComponentModel.INotifyPropertyChanged
    {
        private int index;
        /// <summary>
        /// The pointed-to memory must stay valid while this wrapper is used, because TargetName
        /// dereferences it on each read.
        /// </summary>
        private FLandscapeTargetListInfo* targetinfo;
        private BitmapSource bitmap;

        /// <summary>
        /// The thumbnail is rendered by the editor, so bitmap stays empty here.
        /// </summary>
        public MLandscapeTargetListWrapper(int InIndex, FLandscapeTargetListInfo* InTargetInfo)
        {
            index = InIndex;
            targetinfo = InTargetInfo;
        }

        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void raise_PropertyChanged(object Sender, System.ComponentModel.PropertyChangedEventArgs Args)
        {
            // Copying to a local means a handler removed after the null check is not invoked as
            // null.
            var Handler = PropertyChanged;
            if (Handler != null)
            {
                Handler(Sender, Args);
            }
        }

        public int GetIndex()
        {
            return index;
        }

        public BitmapSource Bitmap { get { return bitmap; } }

        public string TargetName
        {
            get
            {
                // Reads the first bytes of the info struct as an FString.
                FString* name = (FString*)targetinfo;
                // A new managed string is built on each get.
                return new string(FStringMethods.FStringData(name), 0, FStringMethods.FStringLength(name));
            }
        }
    }
}
