/*
 * Checks that BaseExtensions.ToString ends every item with the platform newline and gives an empty
 * string for no items.
 */
using SelbeRia.Extensions;
using Xunit;

namespace SelbeRia.Tests
{
    public class BaseExtensionsTests
    {
        [Fact]
        public void ToString_GivesOneLinePerItem()
        {
            Assert.Equal("a\nb\n".Replace("\n", System.Environment.NewLine), BaseExtensions.ToString(new[] { "a", "b" }));
            Assert.Equal("", BaseExtensions.ToString(new string[0]));
        }
    }
}
