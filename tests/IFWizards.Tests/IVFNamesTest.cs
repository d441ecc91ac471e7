/*
 * Checks IVFNames.DoValidFortranName: letters, digits, underscore and dollar are kept and all else
 * dropped, a name whose first character is not a letter gets a leading $ (so -x gives $x), and an
 * empty name becomes Program.
 */
using Xunit;

namespace IFWizards.Tests
{
    public class IVFNamesTest
    {
        [Fact]
        public void DoValidFortranNameKeepsLettersDigitsUnderscoreAndDollar()
        {
            Assert.Equal("$1abc", IVFNames.DoValidFortranName("1abc"));
            Assert.Equal("$_x", IVFNames.DoValidFortranName("_x"));
            Assert.Equal("ab", IVFNames.DoValidFortranName("a-b"));
            Assert.Equal("My$App_2", IVFNames.DoValidFortranName("My $App_2."));
            Assert.Equal("$x", IVFNames.DoValidFortranName("-x"));
            Assert.Equal("Program", IVFNames.DoValidFortranName(""));
        }
    }
}
