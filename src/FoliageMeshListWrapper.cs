using System.Collections.ObjectModel;
using UnrealEd;

/// <summary>
/// The foliage meshes that the window shows: one MFoliageMeshWrapper for each entry of the foliage
/// mode's list, read when created and again by NotifyChanged, which the window calls after each native
/// change.
/// </summary>
internal unsafe class FoliageMeshListWrapper : ObservableCollection<MFoliageMeshWrapper>
{
    private FEdModeFoliage* FoliageEditSystem;
    public FoliageMeshListWrapper(FEdModeFoliage* InFoliageEditSystem)
    {
        FoliageEditSystem = InFoliageEditSystem;
        NotifyChanged();
    }
    public void NotifyChanged()
    {
        Clear();
        for (int Index = 0; Index < FoliageEditSystem->FoliageMeshCount; Index++)
        {
            Add(new MFoliageMeshWrapper(Index, &FoliageEditSystem->FoliageMeshList[Index]));
        }
    }
}
