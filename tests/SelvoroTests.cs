using selvoro;
using Xunit;

namespace bh.tests
{
    public class SelvoroTests
    {
        [Fact]
        public void ErrorDescriptionNamesCodeAndDetail()
        {
            Assert.Equal("Invalid data(19)", GuiStrings.getErrorDescription(19u << 16));
            Assert.Equal("Invalid data(19)(2)", GuiStrings.getErrorDescription(19u << 16 | 2));
            Assert.Equal("Licences left(37)", GuiStrings.getErrorDescription(37u << 16));
            Assert.Equal("Unknown error(99)", GuiStrings.getErrorDescription(99u << 16));
            Assert.Equal("Unknown error(0)(5)", GuiStrings.getErrorDescription(5));
        }
    }
}
