/*
 * Checks how a landscape target's native name reads back through its wrapper.
 */
using HauntedGame;
using Xunit;

public unsafe class MLandscapeTargetListWrapperTests
{
    [Fact]
    public void TargetNameReadsTheNativeNameWithoutItsTerminatingZero()
    {
        fixed (char* Chars = "Grass\0")
        {
            var Info = new FLandscapeTargetListInfo { TargetName = new FString { Data = Chars, Num = 6 } };
            Assert.Equal("Grass", new MLandscapeTargetListWrapper(0, &Info).TargetName);
        }
        // A zeroed target has null data and Num 0, which must read as an empty string.
        var Empty = new FLandscapeTargetListInfo();
        Assert.Equal("", new MLandscapeTargetListWrapper(1, &Empty).TargetName);
    }
}
