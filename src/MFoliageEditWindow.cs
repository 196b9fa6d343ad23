/*
 * Provides WPF-bindable objects for the foliage editing window: a check-box list item, a wrapper
 * over one native foliage mesh entry, and the window itself, which is tied to a native foliage
 * edit mode. The window keeps a mesh list wrapper built from that edit mode. When the native side
 * rebuilds its mesh list or removes a mesh, the window calls NotifyChanged on the wrapper so bound
 * views read it again. All three types raise PropertyChanged through the same protected raise
 * helper.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media.Imaging;
using UnrealEd;

internal class ExportFilterCheckBoxListViewItem : System.ComponentModel.INotifyPropertyChanged
{
    private string TextValue;
    private bool SelectedValue;
    public string Text
    {
        get
        {
            return TextValue;
        }
        set
        {
            // String inequality compares by value, so assigning the same text again raises no
            // event.
            if (TextValue != value)
            {
                TextValue = value;
                OnPropertyChanged("Text");
            }
        }
    }
    public bool Selected
    {
        // The bool crosses to native code as a single byte.
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return SelectedValue;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            if (SelectedValue != value)
            {
                SelectedValue = value;
                OnPropertyChanged("Selected");
            }
        }
    }
    public ExportFilterCheckBoxListViewItem(string InText)
    {
        // On a new object the text is null and Selected is false, so this sets Text to InText and
        // leaves Selected false. No handler can be attached yet, so these notifications reach no
        // subscriber.
        if (TextValue != InText)
        {
            TextValue = InText;
            OnPropertyChanged("Text");
        }
        if (SelectedValue)
        {
            SelectedValue = false;
            OnPropertyChanged("Selected");
        }
    }
    public override string ToString()
    {
        return TextValue;
    }
    public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    [SpecialName]
    protected virtual void raise_PropertyChanged(object Sender, System.ComponentModel.PropertyChangedEventArgs Args)
    {
        if (PropertyChanged != null) PropertyChanged(Sender, Args);
    }
    public virtual void OnPropertyChanged(string Info)
    {
        raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(Info));
    }
}

internal class MFoliageMeshWrapper : System.ComponentModel.INotifyPropertyChanged
{
    private int index;
    /// <summary>
    /// Raw pointers into native memory; the wrapper only reads through them.
    /// </summary>
    private unsafe FFoliageMeshUIInfo* mesh;
    private unsafe UInstancedFoliageSettings* settings;
    private BitmapSource bitmap;
    /// <summary>
    /// The thumbnail is rendered by the editor, so bitmap stays empty here.
    /// </summary>
    public unsafe MFoliageMeshWrapper(int InIndex, FFoliageMeshUIInfo* InMesh)
    {
        index = InIndex;
        mesh = InMesh;
        settings = InMesh->Settings;
    }
    public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    [SpecialName]
    protected virtual void raise_PropertyChanged(object Sender, System.ComponentModel.PropertyChangedEventArgs Args)
    {
        if (PropertyChanged != null) PropertyChanged(Sender, Args);
    }
    public unsafe UStaticMesh* GetStaticMesh()
    {
        // Reads the first pointer-sized field of the mesh info entry as the static mesh pointer.
        return *(UStaticMesh**)mesh;
    }
    public int Index
    {
        get
        {
            return index;
        }
    }
    public BitmapSource Bitmap
    {
        get
        {
            return bitmap;
        }
    }
}

internal class MFoliageEditWindow : MWPFWindowWrapper, System.ComponentModel.INotifyPropertyChanged
{
    public FoliageMeshListWrapper FoliageMeshesValue;
    public FoliageMeshListWrapper FoliageMeshesProperty
    {
        get
        {
            return FoliageMeshesValue;
        }
        set
        {
            // This is a reference check, so a different list object with the same contents still
            // raises the notification.
            if (!ReferenceEquals(value, FoliageMeshesValue))
            {
                FoliageMeshesValue = value;
                OnPropertyChanged("FoliageMeshesProperty");
            }
        }
    }
    protected readonly CorePtr<M3DActorPropertiesWindow> DroppedAssets;
    protected unsafe FEdModeFoliage* FoliageEditSystem;
    public unsafe MFoliageEditWindow(FEdModeFoliage* InFoliageEditSystem)
    {
        FoliageEditSystem = InFoliageEditSystem;
        DroppedAssets = new CorePtr<M3DActorPropertiesWindow>();
        FoliageMeshesProperty = new FoliageMeshListWrapper(InFoliageEditSystem);
    }
    public unsafe void RefreshMeshList()
    {
        // The native list is rebuilt before the notification, so bound views re-read the new
        // contents and not the stale ones.
        NativeMethods.FEdModeFoliage_RefreshMeshList(FoliageEditSystem);
        FoliageMeshesValue.NotifyChanged();
    }
    /// <summary>
    /// Raises the notification without rebuilding the native list, for when only entry values
    /// changed.
    /// </summary>
    public void RefreshMeshListProperties()
    {
        FoliageMeshesValue.NotifyChanged();
    }
    public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    [SpecialName]
    protected virtual void raise_PropertyChanged(object Sender, System.ComponentModel.PropertyChangedEventArgs Args)
    {
        if (PropertyChanged != null) PropertyChanged(Sender, Args);
    }
    public void RefreshAllProperties()
    {
        // A null property name tells WPF bindings that every property on the window changed.
        OnPropertyChanged(null);
    }
    protected unsafe void OnDragLeave(object Sender, DragEventArgs Args)
    {
        // Only when a dropped-asset properties window is held is its root list cleared and the
        // holder reset.
        if (DroppedAssets.Get() != null)
        {
            NativeMethods.M3DActorPropertiesWindow_SetRootList(DroppedAssets.op_MemberSelection(), null);
            DroppedAssets.Reset(0);
        }
        // Marking the event handled stops it from bubbling to parent elements.
        Args.Handled = true;
    }
    protected unsafe void FoliageMeshRemoveButton_Click(object Owner, System.Windows.Input.ExecutedRoutedEventArgs Args)
    {
        // The command parameter must be a mesh wrapper. Any other type throws
        // InvalidCastException, and a null parameter fails when GetStaticMesh is called.
        MFoliageMeshWrapper MeshWrapper = (MFoliageMeshWrapper)Args.Parameter;
        NativeMethods.FEdModeFoliage_RemoveMesh(FoliageEditSystem, MeshWrapper.GetStaticMesh());
        FoliageMeshesValue.NotifyChanged();
    }
    protected void OnFoliageEditPropertyChanged(object Owner, System.ComponentModel.PropertyChangedEventArgs Args)
    {
    }
    protected void OnMeshDataChanged(object Owner, System.ComponentModel.PropertyChangedEventArgs Args)
    {
    }
    protected virtual void OnPropertyChanged(string Info)
    {
        raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(Info));
    }
    public void ReleaseWindow()
    {
    }
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            try
            {
                // The finally block still disposes DroppedAssets if base disposal throws. The
                // finalizer path only runs base disposal.
                base.Dispose(true);
            }
            finally
            {
                DroppedAssets.Dispose();
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
}
