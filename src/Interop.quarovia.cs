/*
 * Declares the managed view of a COM ActiveX control: a creatable class, its dual interface with a
 * stock Font property and an InputAction method, the dispatch interface the control raises events
 * on, an add/remove interface for those events, and one delegate type per event. Managed calls go
 * through FormQuaroVia, whose CoClass attribute lets `new FormQuaroVia()` create
 * FormQuaroViaClass, and from there into the COM object through extern methods that the runtime
 * implements. Events flow the other way, arriving as IDispatch calls by DispId on
 * IActiveFormXEvents and ending in calls to the delegates. The GUIDs, DispIds and, for the dual
 * interface, the method order must match the control's type library, or calls reach the wrong
 * member or fail.
 */
namespace quarovia
{
    /// <summary>
    /// The Guid is the class id that COM uses to create the control. ComSourceInterfaces takes a
    /// null-separated list of source interface names that ends in a double null, and here it names
    /// IActiveFormXEvents as the only event source. Every member is extern with InternalCall and
    /// has no body, because the runtime forwards each call to the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("quarovia.IActiveFormXEvents\0\0")]
    [System.Runtime.InteropServices.Guid("23AE36DB-061E-45C7-97F1-53C8FEF73D0F")]
    public class FormQuaroViaClass : IActiveFormX, FormQuaroVia, IActiveFormXEvents_Event
    {
        /// <summary>
        /// DispId -512 is the standard stock font property id, so hosts that look for a control's
        /// font by that id find this property. SpecialName marks get_Font, let_Font and set_Font as
        /// property accessors rather than ordinary methods.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-512)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.ComAliasName("stdole.IFontDisp")]
        public virtual extern stdole.IFontDisp get_Font();
        /// <summary>
        /// let_Font and set_Font share DispId -512 but differ in how the value is assigned.
        /// let_Font takes the font by value as a property put, and set_Font takes it by reference
        /// as a property putref.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-512)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Font([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        [System.Runtime.InteropServices.DispId(-512)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Font([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);
        /// <summary>
        /// Sends two BSTR strings into the control; both are In-only, so the control's changes to
        /// them do not come back. DispId 16 here belongs to IActiveFormX and does not clash with
        /// OnPaint's 16 on the separate event interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InputAction([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string command, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string data);
        /// <summary>
        /// These add/remove pairs carry out IActiveFormXEvents_Event for the class. The runtime
        /// implements them through the event provider that that interface's ComEventInterface
        /// attribute names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_OnActivate(IActiveFormXEvents_OnActivateEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnActivate(IActiveFormXEvents_OnActivateEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_OnClick(IActiveFormXEvents_OnClickEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnClick(IActiveFormXEvents_OnClickEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_OnCreate(IActiveFormXEvents_OnCreateEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnCreate(IActiveFormXEvents_OnCreateEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_OnDblClick(IActiveFormXEvents_OnDblClickEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnDblClick(IActiveFormXEvents_OnDblClickEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_OnDestroy(IActiveFormXEvents_OnDestroyEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnDestroy(IActiveFormXEvents_OnDestroyEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_OnDeactivate(IActiveFormXEvents_OnDeactivateEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnDeactivate(IActiveFormXEvents_OnDeactivateEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_OnKeyPress(IActiveFormXEvents_OnKeyPressEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnKeyPress(IActiveFormXEvents_OnKeyPressEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_OnPaint(IActiveFormXEvents_OnPaintEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnPaint(IActiveFormXEvents_OnPaintEventHandler handler);
        /// <summary>
        /// OnOutput is the one event whose handler gets string data from the control, and its
        /// delegate can write both strings back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_OnOutput(IActiveFormXEvents_OnOutputEventHandler handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnOutput(IActiveFormXEvents_OnOutputEventHandler handler);
    }

    /// <summary>
    /// FDual with FDispatchable lets clients call this interface through its vtable or by DispId
    /// through IDispatch. As a ComImport interface, its methods map to vtable slots in declaration
    /// order, so reordering them or inserting a member between them moves every later call to the
    /// wrong slot.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("E606D730-8D7A-44D1-AA2A-31563C3E6C02")]
    public interface IActiveFormX
    {
        /// <summary>
        /// These three accessors repeat the Font members of FormQuaroViaClass, with the same DispId
        /// and marshaling, so calls through the interface and through the class reach the same
        /// property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-512)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.ComAliasName("stdole.IFontDisp")]
        stdole.IFontDisp get_Font();
        [System.Runtime.InteropServices.DispId(-512)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        void let_Font([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        [System.Runtime.InteropServices.DispId(-512)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        void set_Font([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);
        /// <summary>
        /// The command and data strings go to the control as BSTRs and are not passed back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InputAction([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string command, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string data);
    }

    /// <summary>
    /// The coclass interface: `new FormQuaroVia()` creates the control through FormQuaroViaClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("E606D730-8D7A-44D1-AA2A-31563C3E6C02")]
    [System.Runtime.InteropServices.CoClass(typeof(FormQuaroViaClass))]
    public interface FormQuaroVia : IActiveFormX, IActiveFormXEvents_Event
    {
    }

    /// <summary>
    /// InterfaceIsIDispatch means the control raises these events through IDispatch.Invoke by
    /// DispId, so the declaration order does not matter but each DispId must match. The ids are not
    /// contiguous: OnOutput has 4 although it is declared last, and there is no 8, 9, 10 or 12 to
    /// 15. The sink class carries out this interface and answers these calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("B3A43DBB-B5A4-4DA3-A1B3-AD2913C72C31")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IActiveFormXEvents
    {
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        void OnActivate();
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        void OnClick();
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        void OnCreate();
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        void OnDblClick();
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        void OnDestroy();
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        void OnDeactivate();
        /// <summary>
        /// In with Out on a short passed by reference lets the sink change the key code and return
        /// it to the control in the same call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        void OnKeyPress([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref short Key);
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        void OnPaint();
        /// <summary>
        /// This is the only event without PreserveSig. Its two BSTR strings go by reference, so the
        /// control can read back whatever the handler stores in command or data.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnOutput([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string command, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string data);
    }

    /// <summary>
    /// The events of IActiveFormXEvents as add and remove methods. ComEventInterface names the
    /// provider that connects them to the control.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterface(typeof(IActiveFormXEvents), typeof(IActiveFormXEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IActiveFormXEvents_Event
    {
        /// <summary>
        /// Each event of IActiveFormXEvents appears here as one add/remove pair that takes its
        /// matching delegate type. These are plain methods, so callers attach and detach handlers
        /// by calling them directly, and a handler is detached by passing the same delegate to
        /// remove.
        /// </summary>
        void add_OnActivate(IActiveFormXEvents_OnActivateEventHandler handler);
        void remove_OnActivate(IActiveFormXEvents_OnActivateEventHandler handler);
        void add_OnClick(IActiveFormXEvents_OnClickEventHandler handler);
        void remove_OnClick(IActiveFormXEvents_OnClickEventHandler handler);
        void add_OnCreate(IActiveFormXEvents_OnCreateEventHandler handler);
        void remove_OnCreate(IActiveFormXEvents_OnCreateEventHandler handler);
        void add_OnDblClick(IActiveFormXEvents_OnDblClickEventHandler handler);
        void remove_OnDblClick(IActiveFormXEvents_OnDblClickEventHandler handler);
        void add_OnDestroy(IActiveFormXEvents_OnDestroyEventHandler handler);
        void remove_OnDestroy(IActiveFormXEvents_OnDestroyEventHandler handler);
        void add_OnDeactivate(IActiveFormXEvents_OnDeactivateEventHandler handler);
        void remove_OnDeactivate(IActiveFormXEvents_OnDeactivateEventHandler handler);
        void add_OnKeyPress(IActiveFormXEvents_OnKeyPressEventHandler handler);
        void remove_OnKeyPress(IActiveFormXEvents_OnKeyPressEventHandler handler);
        void add_OnPaint(IActiveFormXEvents_OnPaintEventHandler handler);
        void remove_OnPaint(IActiveFormXEvents_OnPaintEventHandler handler);
        void add_OnOutput(IActiveFormXEvents_OnOutputEventHandler handler);
        void remove_OnOutput(IActiveFormXEvents_OnOutputEventHandler handler);
    }

    /// <summary>
    /// The event delegates are all ComVisible(false) because they exist only on the managed side.
    /// The parameterless ones match the events that pass no data.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IActiveFormXEvents_OnActivateEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IActiveFormXEvents_OnClickEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IActiveFormXEvents_OnCreateEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IActiveFormXEvents_OnDblClickEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IActiveFormXEvents_OnDeactivateEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IActiveFormXEvents_OnDestroyEventHandler();

    /// <summary>
    /// Matches OnKeyPress: Key is in and out, so a handler may replace the key code and the new
    /// value goes back to the control.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IActiveFormXEvents_OnKeyPressEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref short Key);

    /// <summary>
    /// Matches OnOutput: both command and data are in and out as BSTRs, so a handler can read them
    /// and write new values back.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IActiveFormXEvents_OnOutputEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string command, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string data);

    /// <summary>
    /// Used for OnPaint, whose DispId 16 is the same as InputAction's only because the two ids
    /// belong to different interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IActiveFormXEvents_OnPaintEventHandler();
}
