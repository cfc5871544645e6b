/*
 * Declares three integer-backed enumerations, each tagged through GuidAttribute with a fixed GUID
 * that COM interop uses to identify the type; every member has an explicit value starting at zero.
 */
namespace quarovia
{
    using System.Runtime.InteropServices;
    
    
    [GuidAttribute("81203C4B-F2FC-43E0-8B6D-845C8EBA3BBD")]
    public enum TxActiveFormBorderStyle
    {
        
        afbNone = 0,
        
        afbSingle = 1,
        
        afbSunken = 2,
        
        afbRaised = 3,
    }
    
    [GuidAttribute("8ED9F67D-2F06-4B4F-891B-20E8A7F4D4E9")]
    public enum TxMouseButton
    {
        
        mbLeft = 0,
        
        mbRight = 1,
        
        mbMiddle = 2,
    }
    
    /// <summary>
    /// Explicit values pin each member's integer, so reordering or inserting members does not
    /// change the numbers seen across interop.
    /// </summary>
    [GuidAttribute("39C7DFDA-FF09-4379-ADB6-A864DC324C85")]
    public enum TxPrintScale
    {
        
        poNone = 0,
        
        poProportional = 1,
        
        poPrintToFit = 2,
    }
}
