/*
 * Receives the control's IActiveFormXEvents calls and passes each one to the delegate field for
 * that event, doing nothing when that field is null. The fields are public and start empty, so
 * whoever holds an instance attaches handlers by assigning them, and m_dwCookie holds an int for
 * that same holder.
 */
namespace quarovia
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IActiveFormXEvents_SinkHelper : IActiveFormXEvents
    {
        public IActiveFormXEvents_OnActivateEventHandler m_OnActivateDelegate;
        public IActiveFormXEvents_OnClickEventHandler m_OnClickDelegate;
        public IActiveFormXEvents_OnCreateEventHandler m_OnCreateDelegate;
        public IActiveFormXEvents_OnDblClickEventHandler m_OnDblClickDelegate;
        public IActiveFormXEvents_OnDestroyEventHandler m_OnDestroyDelegate;
        public IActiveFormXEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;
        public IActiveFormXEvents_OnKeyPressEventHandler m_OnKeyPressDelegate;
        public IActiveFormXEvents_OnPaintEventHandler m_OnPaintDelegate;
        public IActiveFormXEvents_OnOutputEventHandler m_OnOutputDelegate;
        /// <summary>
        /// Starts at 0, and no method of this class reads or changes it.
        /// </summary>
        public int m_dwCookie;
        public void OnActivate()
        {
            if ((m_OnActivateDelegate != null))
            {
                m_OnActivateDelegate();
            }
        }
        public void OnClick()
        {
            if ((m_OnClickDelegate != null))
            {
                m_OnClickDelegate();
            }
        }
        public void OnCreate()
        {
            if ((m_OnCreateDelegate != null))
            {
                m_OnCreateDelegate();
            }
        }
        public void OnDblClick()
        {
            if ((m_OnDblClickDelegate != null))
            {
                m_OnDblClickDelegate();
            }
        }
        public void OnDestroy()
        {
            if ((m_OnDestroyDelegate != null))
            {
                m_OnDestroyDelegate();
            }
        }
        public void OnDeactivate()
        {
            if ((m_OnDeactivateDelegate != null))
            {
                m_OnDeactivateDelegate();
            }
        }
        /// <summary>
        /// Key is passed by reference, so a handler that changes it hands the new value back to
        /// whoever raised the event; with no handler, Key comes back unchanged.
        /// </summary>
        public void OnKeyPress(ref short Key)
        {
            if ((m_OnKeyPressDelegate != null))
            {
                m_OnKeyPressDelegate(ref Key);
            }
        }
        public void OnPaint()
        {
            if ((m_OnPaintDelegate != null))
            {
                m_OnPaintDelegate();
            }
        }
        /// <summary>
        /// Both strings go by reference, so a handler may replace command or data and the caller
        /// sees the new values; with no handler, both are returned as they came in.
        /// </summary>
        public void OnOutput(ref string command, ref string data)
        {
            if ((m_OnOutputDelegate != null))
            {
                m_OnOutputDelegate(ref command, ref data);
            }
        }
        /// <summary>
        /// Only code in this assembly can create a sink. It starts with cookie 0 and no handlers,
        /// so every event method does nothing until a field is assigned.
        /// </summary>
        internal IActiveFormXEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnActivateDelegate = null;
            m_OnClickDelegate = null;
            m_OnCreateDelegate = null;
            m_OnDblClickDelegate = null;
            m_OnDestroyDelegate = null;
            m_OnDeactivateDelegate = null;
            m_OnKeyPressDelegate = null;
            m_OnPaintDelegate = null;
            m_OnOutputDelegate = null;
        }
    }
}
