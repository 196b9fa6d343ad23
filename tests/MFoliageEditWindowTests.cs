/*
 * Checks that the foliage window wraps each entry of the mode's shown list, reflects native
 * changes only once refreshed, and raises PropertyChanged for new lists and full refreshes.
 */
using System.Collections.Generic;
using System.Linq;
using UnrealEd;
using Xunit;

public unsafe class MFoliageEditWindowTests
{
    [Fact]
    public void ListsTheModesMeshesAndShowsNativeChangesOnRefresh()
    {
        UStaticMesh* Meshes = stackalloc UStaticMesh[3];
        FFoliageMeshUIInfo* Level = stackalloc FFoliageMeshUIInfo[3];
        for (int Index = 0; Index < 3; Index++)
        {
            Level[Index].StaticMesh = &Meshes[Index];
        }
        // Two of the three level meshes at first, so the window starts with indexes 0 and 1.
        var Mode = new FEdModeFoliage { LevelMeshes = Level, LevelMeshCount = 2 };
        NativeMethods.FEdModeFoliage_RefreshMeshList(&Mode);
        var Window = new MFoliageEditWindow(&Mode);
        int CollectionChanges = 0;
        Window.FoliageMeshesProperty.CollectionChanged += (Sender, Args) => CollectionChanges++;

        Assert.Equal(new[] { 0, 1 }, Window.FoliageMeshesProperty.Select(Mesh => Mesh.Index));
        Assert.True(Window.FoliageMeshesProperty[1].GetStaticMesh() == &Meshes[1]);

        // Only the level grows; the shown count stays 2 until RefreshMeshList, which then reaches
        // index 2 and fires CollectionChanged.
        Mode.LevelMeshCount = 3;
        Assert.Equal(2, Window.FoliageMeshesProperty.Count);
        Window.RefreshMeshList();
        Assert.Equal(new[] { 0, 1, 2 }, Window.FoliageMeshesProperty.Select(Mesh => Mesh.Index));
        Assert.True(Window.FoliageMeshesProperty[2].GetStaticMesh() == &Meshes[2]);
        Assert.NotEqual(0, CollectionChanges);

        // RemoveMesh compacts both native lists, leaving Meshes[1] first;
        // RefreshMeshListProperties must then show 2 entries starting with it.
        NativeMethods.FEdModeFoliage_RemoveMesh(&Mode, &Meshes[0]);
        Window.RefreshMeshListProperties();
        Assert.Equal(2, Window.FoliageMeshesProperty.Count);
        Assert.True(Window.FoliageMeshesProperty[0].GetStaticMesh() == &Meshes[1]);
    }

    [Fact]
    public void RaisesPropertyChangedForAnotherListAndForAllProperties()
    {
        var Mode = new FEdModeFoliage();
        var Window = new MFoliageEditWindow(&Mode);
        var Changed = new List<string>();
        Window.PropertyChanged += (Sender, Args) => Changed.Add(Args.PropertyName);

        // Assigning the same list raises nothing; a new list raises its property name, and
        // RefreshAllProperties raises a null name.
        Window.FoliageMeshesProperty = Window.FoliageMeshesProperty;
        Window.FoliageMeshesProperty = new FoliageMeshListWrapper(&Mode);
        Window.RefreshAllProperties();

        Assert.Equal(new[] { "FoliageMeshesProperty", null }, Changed);
    }
}
