// Stand-in for the editor's native side and its window host, which create this library's classes and
// hand them their objects. The editor is not rebuilt: these keep and change only the data handed to
// them, and nothing here is WPF.
using System;
using System.Runtime.InteropServices;

namespace UnrealEd
{
    internal struct UStaticMesh
    {
    }

    internal struct UInstancedFoliageSettings
    {
    }

    /// <summary>
    /// A foliage mesh as the window lists it; the static mesh pointer comes first.
    /// </summary>
    internal unsafe struct FFoliageMeshUIInfo
    {
        public UStaticMesh* StaticMesh;
        public UInstancedFoliageSettings* Settings;
    }

    /// <summary>
    /// The foliage edit mode: the meshes that its level paints, and the list that the window shows.
    /// </summary>
    internal unsafe struct FEdModeFoliage
    {
        public FFoliageMeshUIInfo* LevelMeshes;
        public int LevelMeshCount;
        public FFoliageMeshUIInfo* FoliageMeshList;
        public int FoliageMeshCount;
    }

    internal unsafe struct M3DActorPropertiesWindow
    {
        public void* RootList;
    }

    /// <summary>
    /// Holds one native object for managed code; disposing it empties it.
    /// </summary>
    internal unsafe class CorePtr<T> : IDisposable where T : unmanaged
    {
        private T* Ptr;
        public T* Get()
        {
            return Ptr;
        }
        public T* op_MemberSelection()
        {
            return Ptr;
        }
        public void Reset(long NewPtr)
        {
            Ptr = (T*)NewPtr;
        }
        public void Dispose()
        {
            Ptr = null;
        }
    }

    /// <summary>
    /// Hosts the editor's WPF windows; here it only carries the dispose pattern.
    /// </summary>
    internal class MWPFWindowWrapper : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
        }
        protected virtual void Dispose(bool disposing)
        {
        }
    }

    internal static unsafe class NativeMethods
    {
        public static void M3DActorPropertiesWindow_SetRootList(M3DActorPropertiesWindow* Window, void* List)
        {
            Window->RootList = List;
        }
        /// <summary>
        /// Rebuilds the shown list from the meshes that the level paints.
        /// </summary>
        public static void FEdModeFoliage_RefreshMeshList(FEdModeFoliage* Mode)
        {
            Marshal.FreeHGlobal((IntPtr)Mode->FoliageMeshList);
            Mode->FoliageMeshList = (FFoliageMeshUIInfo*)Marshal.AllocHGlobal(Mode->LevelMeshCount * sizeof(FFoliageMeshUIInfo));
            Mode->FoliageMeshCount = Mode->LevelMeshCount;
            for (int Index = 0; Index < Mode->LevelMeshCount; Index++)
            {
                Mode->FoliageMeshList[Index] = Mode->LevelMeshes[Index];
            }
        }
        /// <summary>
        /// Takes the static mesh out of the level and out of the shown list.
        /// </summary>
        public static void FEdModeFoliage_RemoveMesh(FEdModeFoliage* Mode, UStaticMesh* Mesh)
        {
            RemoveMesh(Mode->LevelMeshes, ref Mode->LevelMeshCount, Mesh);
            RemoveMesh(Mode->FoliageMeshList, ref Mode->FoliageMeshCount, Mesh);
        }
        private static void RemoveMesh(FFoliageMeshUIInfo* List, ref int Count, UStaticMesh* Mesh)
        {
            int Kept = 0;
            for (int Index = 0; Index < Count; Index++)
            {
                if (List[Index].StaticMesh != Mesh)
                {
                    List[Kept++] = List[Index];
                }
            }
            Count = Kept;
        }
    }
}
