/*
 * Checks that get_Font returns the very object given through let_Font or set_Font, compared by
 * reference with Assert.Same.
 */
using quarovia;
using stubs;
using Xunit;

namespace quarovia.Tests
{
    public class FontTests
    {
        [Fact]
        public void The_font_given_by_let_Font_or_set_Font_comes_back_from_get_Font()
        {
            var control = new FormQuaroVia();
            var first = new StdFont { Name = "Courier New" };
            // This is typed as IFontDisp because set_Font takes its argument by ref.
            stdole.IFontDisp second = new StdFont { Name = "Arial" };

            control.let_Font(first);
            Assert.Same(first, control.get_Font());

            control.set_Font(ref second);
            Assert.Same(second, control.get_Font());
        }
    }
}
