/*
 * Checks that setting Selected or Text raises PropertyChanged, with the property's name, only when
 * the value changes, and that ToString returns the current Text.
 */
using System.Collections.Generic;
using Xunit;

public class ExportFilterCheckBoxListViewItemTests
{
    [Fact]
    public void RaisesPropertyChangedOnceForEachChange()
    {
        var Item = new ExportFilterCheckBoxListViewItem("Meshes");
        var Changed = new List<string>();
        Item.PropertyChanged += (Sender, Args) => Changed.Add(Args.PropertyName);

        Item.Selected = true;
        // Same value again, so no event is expected.
        Item.Selected = true;
        Item.Text = "Textures";
        Item.Text = "Textures";

        Assert.Equal(new[] { "Selected", "Text" }, Changed);
        Assert.True(Item.Selected);
        Assert.Equal("Textures", Item.ToString());
    }
}
