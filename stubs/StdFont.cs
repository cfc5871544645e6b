// Stand-in for OLE's standard font object, which is not here: an IFontDisp whose eight properties
// are plain stored values, for setting the control's font under Mono.
namespace stubs
{
    public class StdFont : stdole.IFontDisp
    {
        public string Name { get; set; }
        public decimal Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Strikethrough { get; set; }
        public short Weight { get; set; }
        public short Charset { get; set; }
    }
}
