// Stand-in for the engine's native strings and landscape targets, which the editor hands to this
// library. The engine is not rebuilt: these only read the data handed to them.

/// <summary>
/// The engine's string: its UTF-16 characters and a count that includes the terminating zero.
/// </summary>
internal unsafe struct FString
{
    public char* Data;
    public int Num;
}

/// <summary>
/// A landscape target; its name sits at offset zero.
/// </summary>
internal struct FLandscapeTargetListInfo
{
    public FString TargetName;
}

internal static unsafe class FStringMethods
{
    public static char* FStringData(FString* Str)
    {
        return Str->Data;
    }
    /// <summary>
    /// The length without the terminating zero; 0 for an empty string.
    /// </summary>
    public static int FStringLength(FString* Str)
    {
        return Str->Num > 0 ? Str->Num - 1 : 0;
    }
}
