/*
 * Builds three meshes on the stack with the foliage mode painting two, fills the shown list
 * natively, opens the foliage window, then paints the third and refreshes the window. Each
 * landscape name, from the arguments or a default pair, is then wrapped and printed, and an export
 * filter item's selection change is printed.
 */
using System;
using System.Linq;
using HauntedGame;
using UnrealEd;

/// <summary>
/// Does the editor's part through the stand-ins in stubs/: hands the library a foliage mode and
/// landscape targets, and prints what its classes show.
/// </summary>
internal static unsafe class Program
{
    private static void Main(string[] Args)
    {
        UStaticMesh* Meshes = stackalloc UStaticMesh[3];
        FFoliageMeshUIInfo* Level = stackalloc FFoliageMeshUIInfo[3];
        for (int Index = 0; Index < 3; Index++)
        {
            Level[Index].StaticMesh = &Meshes[Index];
        }
        var Mode = new FEdModeFoliage { LevelMeshes = Level, LevelMeshCount = 2 };
        // Runs before the window is built, so FoliageMeshList already holds the two level meshes
        // when the window reads it.
        NativeMethods.FEdModeFoliage_RefreshMeshList(&Mode);
        var Window = new MFoliageEditWindow(&Mode);
        Console.WriteLine("Foliage meshes: " + string.Join(", ", Window.FoliageMeshesProperty.Select(Mesh => Mesh.Index)));

        // Raising the count alone leaves the window showing two meshes; RefreshMeshList is what
        // brings in index 2.
        Mode.LevelMeshCount = 3;
        Window.RefreshMeshList();
        Console.WriteLine("After painting a third mesh: " + string.Join(", ", Window.FoliageMeshesProperty.Select(Mesh => Mesh.Index)));

        foreach (string Name in Args.Length > 0 ? Args : new[] { "Grass", "Rock" })
        {
            // Appending the zero gives the terminating character that FString's Num counts, so
            // "Grass" gets Num 6; the wrapper is read only while fixed keeps the string pinned.
            fixed (char* Chars = Name + "\0")
            {
                var Info = new FLandscapeTargetListInfo { TargetName = new FString { Data = Chars, Num = Name.Length + 1 } };
                Console.WriteLine("Landscape target: " + new MLandscapeTargetListWrapper(0, &Info).TargetName);
            }
        }

        var Item = new ExportFilterCheckBoxListViewItem("Static meshes");
        Item.PropertyChanged += (Sender, Changed) => Console.WriteLine("PropertyChanged: " + Changed.PropertyName);
        Item.Selected = true;
        Console.WriteLine(Item + " selected: " + Item.Selected);

        Window.Dispose();
    }
}
