using Xunit;

public class ScaffoldTests
{
  [Fact]
  public void ShowModeAliasesMoveLikeFirstAndLast()
  {
    Assert.Equal(ShowMode.First, ShowMode.Reset);
    Assert.Equal(ShowMode.Last, ShowMode.Compact);
    Assert.Equal(PrintAlignment.Text, PrintAlignment.Left);
  }
}
