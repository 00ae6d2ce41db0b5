using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Xunit;

public class GridSortComparerTests
{
    /// <summary>
    /// A text column marked to sort as decimal orders its cells by the number the field's text
    /// reads as, not by the text, and puts cells that are no number first.
    /// </summary>
    [Fact]
    public void TextColumnSortedAsDecimalOrdersByNumberWithNonNumbersFirst()
    {
        var cells = new[] { "10", "9.5", "n/a", "-2", "100" }.Select(t => new TextField { Text = t }).ToArray();

        var comparer = new DecimalComparer();
        var sorted = cells.ToList();
        sorted.Sort((a, b) => comparer.Compare(a, b));

        Assert.Equal(new[] { "n/a", "-2", "9.5", "10", "100" }, sorted.Select(c => c.Text));
    }

    private sealed class TextField : IStringEdit
    {
        public string Text { get; set; }

        public int MaxLength => 16;
    }
}
