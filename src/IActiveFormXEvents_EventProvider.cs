/*
 * Lets managed code attach delegates to the events of a COM object through its connection points,
 * with a separate add and remove accessor for each event kind. The provider is built from the
 * object's connection point container and looks up the connection point for the IActiveFormXEvents
 * interface only when the first handler is added. Each add wraps the handler in a new sink helper,
 * advises it to the connection point, and keeps it with its cookie in a shared list. Each remove
 * finds the matching helper, unadvises it by cookie and drops it. When the last helper goes, or on
 * Dispose, the connection point is released and the next add looks it up again.
 */
namespace quarovia {

/// <summary>
/// Implements the event interface's add and remove accessors by hand. Every accessor and Dispose
/// lock on the instance itself, so subscriptions, removals and teardown on one provider run one at
/// a time.
/// </summary>
internal sealed class IActiveFormXEvents_EventProvider : quarovia.IActiveFormXEvents_Event, System.IDisposable {
    
    /// <summary>
    /// Set once by the constructor and kept for the provider's whole life; it is the only source
    /// Init uses to find the connection point again after a release.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    
    /// <summary>
    /// Holds one sink helper per live subscription, in the order they were added. Init creates it,
    /// and it is set back to null together with the connection point, so the remove methods read
    /// null as nothing subscribed.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;

    /// <summary>
    /// Null before the first add and after the last remove or Dispose; the add methods use null as
    /// the signal to call Init.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Looks up the connection point and starts an empty helper list. Callers hold the lock and
    /// call it only while the connection point is null.
    /// </summary>
    private void Init() {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
        // FindConnectionPoint takes the interface identifier by reference, so the events interface
        // GUID is copied into a local first. If the lookup throws, neither field has been assigned
        // yet, and the next add simply tries again.
        System.Guid tmpGuid = typeof(quarovia.IActiveFormXEvents).GUID;
        this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out pCP);
        this.m_ConnectionPoint = pCP;
        // A fresh list is needed here because the last removal and Dispose both leave the list
        // null.
        this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Every subscription gets its own helper and its own connection, even a repeat of the same
    /// handler. A handler added twice is therefore advised twice and must be removed twice.
    /// </summary>
    public void add_OnActivate(quarovia.IActiveFormXEvents_OnActivateEventHandler handler) {
        lock(this) {
            // Connects lazily: nothing is asked of the COM object until the first handler of any
            // kind is added.
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            quarovia.IActiveFormXEvents_SinkHelper sinkHelper = new quarovia.IActiveFormXEvents_SinkHelper();
            int cookie = 0;
            // Advise hands the helper to the COM object as an event sink and returns a cookie that
            // identifies this one connection.
            this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
            // The cookie stays on the helper because Unadvise needs it later, both in the matching
            // remove and in Dispose.
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_OnActivateDelegate = handler;
            this.m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    /// <summary>
    /// Removes at most one subscription per call: the first helper, in add order, whose OnActivate
    /// delegate equals the handler. A handler that was never added, or a call made while nothing is
    /// subscribed, changes nothing.
    /// </summary>
    public void remove_OnActivate(quarovia.IActiveFormXEvents_OnActivateEventHandler handler) {
        lock(this) {
            // Null here means no connection is open, so there is nothing to search.
            if ((this.m_aEventSinkHelpers != null)) {
                // The count is read once before the loop. It stays a valid bound only because the
                // loop breaks right after RemoveAt shortens the list.
                int cnt = this.m_aEventSinkHelpers.Count;
                for (int index = 0; (index < cnt); index = (index + 1)) {
                    quarovia.IActiveFormXEvents_SinkHelper sinkHelper = ((quarovia.IActiveFormXEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                    // Helpers created for other event kinds leave this slot null, and the null
                    // check skips them. Delegate equality compares target and method, so a
                    // separately created delegate for the same method on the same object also
                    // matches.
                    if (((sinkHelper.m_OnActivateDelegate != null) 
                                && sinkHelper.m_OnActivateDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // cnt is the count before removal, so 1 means the list is now empty. With
                        // two handlers subscribed, the first removal sees cnt 2 and keeps the
                        // connection; the second sees cnt 1 and releases it.
                        if ((cnt == 1)) {
                            // Releasing the runtime wrapper and nulling both fields returns the
                            // provider to its starting state, so a later add of any kind runs Init
                            // again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same steps as add_OnActivate, but the handler goes into the helper's OnClick slot, the only
    /// slot remove_OnClick looks at.
    /// </summary>
    public void add_OnClick(quarovia.IActiveFormXEvents_OnClickEventHandler handler) {
        lock(this) {
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            quarovia.IActiveFormXEvents_SinkHelper sinkHelper = new quarovia.IActiveFormXEvents_SinkHelper();
            int cookie = 0;
            this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_OnClickDelegate = handler;
            this.m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    /// <summary>
    /// Matches only on the OnClick slot. The same delegate subscribed to another event through its
    /// own add method is left connected.
    /// </summary>
    public void remove_OnClick(quarovia.IActiveFormXEvents_OnClickEventHandler handler) {
        lock(this) {
            if ((this.m_aEventSinkHelpers != null)) {
                int cnt = this.m_aEventSinkHelpers.Count;
                for (int index = 0; (index < cnt); index = (index + 1)) {
                    quarovia.IActiveFormXEvents_SinkHelper sinkHelper = ((quarovia.IActiveFormXEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                    if (((sinkHelper.m_OnClickDelegate != null) 
                                && sinkHelper.m_OnClickDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if ((cnt == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the handler in the OnCreate slot of a new, separately advised helper.
    /// </summary>
    public void add_OnCreate(quarovia.IActiveFormXEvents_OnCreateEventHandler handler) {
        lock(this) {
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            quarovia.IActiveFormXEvents_SinkHelper sinkHelper = new quarovia.IActiveFormXEvents_SinkHelper();
            int cookie = 0;
            this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_OnCreateDelegate = handler;
            this.m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    /// <summary>
    /// Searches only OnCreate slots. Releasing the connection still depends on the total helper
    /// count across all event kinds, not on OnCreate helpers alone.
    /// </summary>
    public void remove_OnCreate(quarovia.IActiveFormXEvents_OnCreateEventHandler handler) {
        lock(this) {
            if ((this.m_aEventSinkHelpers != null)) {
                int cnt = this.m_aEventSinkHelpers.Count;
                for (int index = 0; (index < cnt); index = (index + 1)) {
                    quarovia.IActiveFormXEvents_SinkHelper sinkHelper = ((quarovia.IActiveFormXEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                    if (((sinkHelper.m_OnCreateDelegate != null) 
                                && sinkHelper.m_OnCreateDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if ((cnt == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the handler in the OnDblClick slot; the connection point is shared with every other
    /// event kind.
    /// </summary>
    public void add_OnDblClick(quarovia.IActiveFormXEvents_OnDblClickEventHandler handler) {
        lock(this) {
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            quarovia.IActiveFormXEvents_SinkHelper sinkHelper = new quarovia.IActiveFormXEvents_SinkHelper();
            int cookie = 0;
            this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_OnDblClickDelegate = handler;
            this.m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    /// <summary>
    /// Removes the first OnDblClick match only. Any remaining helpers, of any kind, keep the
    /// connection open.
    /// </summary>
    public void remove_OnDblClick(quarovia.IActiveFormXEvents_OnDblClickEventHandler handler) {
        lock(this) {
            if ((this.m_aEventSinkHelpers != null)) {
                int cnt = this.m_aEventSinkHelpers.Count;
                for (int index = 0; (index < cnt); index = (index + 1)) {
                    quarovia.IActiveFormXEvents_SinkHelper sinkHelper = ((quarovia.IActiveFormXEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                    if (((sinkHelper.m_OnDblClickDelegate != null) 
                                && sinkHelper.m_OnDblClickDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if ((cnt == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the handler in the OnDestroy slot of a new helper advised on the shared connection
    /// point.
    /// </summary>
    public void add_OnDestroy(quarovia.IActiveFormXEvents_OnDestroyEventHandler handler) {
        lock(this) {
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            quarovia.IActiveFormXEvents_SinkHelper sinkHelper = new quarovia.IActiveFormXEvents_SinkHelper();
            int cookie = 0;
            this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_OnDestroyDelegate = handler;
            this.m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    /// <summary>
    /// Removes the first helper whose OnDestroy slot equals the handler. The connection point is
    /// released only if that helper was the last one in the list.
    /// </summary>
    public void remove_OnDestroy(quarovia.IActiveFormXEvents_OnDestroyEventHandler handler) {
        lock(this) {
            if ((this.m_aEventSinkHelpers != null)) {
                int cnt = this.m_aEventSinkHelpers.Count;
                for (int index = 0; (index < cnt); index = (index + 1)) {
                    quarovia.IActiveFormXEvents_SinkHelper sinkHelper = ((quarovia.IActiveFormXEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                    if (((sinkHelper.m_OnDestroyDelegate != null) 
                                && sinkHelper.m_OnDestroyDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if ((cnt == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the handler in the OnDeactivate slot, with its own cookie for later removal.
    /// </summary>
    public void add_OnDeactivate(quarovia.IActiveFormXEvents_OnDeactivateEventHandler handler) {
        lock(this) {
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            quarovia.IActiveFormXEvents_SinkHelper sinkHelper = new quarovia.IActiveFormXEvents_SinkHelper();
            int cookie = 0;
            this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_OnDeactivateDelegate = handler;
            this.m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    /// <summary>
    /// Searches OnDeactivate slots in add order and stops at the first match.
    /// </summary>
    public void remove_OnDeactivate(quarovia.IActiveFormXEvents_OnDeactivateEventHandler handler) {
        lock(this) {
            if ((this.m_aEventSinkHelpers != null)) {
                int cnt = this.m_aEventSinkHelpers.Count;
                for (int index = 0; (index < cnt); index = (index + 1)) {
                    quarovia.IActiveFormXEvents_SinkHelper sinkHelper = ((quarovia.IActiveFormXEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                    if (((sinkHelper.m_OnDeactivateDelegate != null) 
                                && sinkHelper.m_OnDeactivateDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if ((cnt == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the handler in the OnKeyPress slot of a freshly advised helper.
    /// </summary>
    public void add_OnKeyPress(quarovia.IActiveFormXEvents_OnKeyPressEventHandler handler) {
        lock(this) {
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            quarovia.IActiveFormXEvents_SinkHelper sinkHelper = new quarovia.IActiveFormXEvents_SinkHelper();
            int cookie = 0;
            this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_OnKeyPressDelegate = handler;
            this.m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    /// <summary>
    /// Searches only OnKeyPress slots. When the list is null, or holds no equal delegate, the call
    /// returns without touching the COM object.
    /// </summary>
    public void remove_OnKeyPress(quarovia.IActiveFormXEvents_OnKeyPressEventHandler handler) {
        lock(this) {
            if ((this.m_aEventSinkHelpers != null)) {
                int cnt = this.m_aEventSinkHelpers.Count;
                for (int index = 0; (index < cnt); index = (index + 1)) {
                    quarovia.IActiveFormXEvents_SinkHelper sinkHelper = ((quarovia.IActiveFormXEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                    if (((sinkHelper.m_OnKeyPressDelegate != null) 
                                && sinkHelper.m_OnKeyPressDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if ((cnt == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the handler in the OnPaint slot; its helper stays advised until a matching remove or
    /// Dispose.
    /// </summary>
    public void add_OnPaint(quarovia.IActiveFormXEvents_OnPaintEventHandler handler) {
        lock(this) {
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            quarovia.IActiveFormXEvents_SinkHelper sinkHelper = new quarovia.IActiveFormXEvents_SinkHelper();
            int cookie = 0;
            this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_OnPaintDelegate = handler;
            this.m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    /// <summary>
    /// Removes one OnPaint subscription per call, so repeated adds of the same handler need the
    /// same number of removes.
    /// </summary>
    public void remove_OnPaint(quarovia.IActiveFormXEvents_OnPaintEventHandler handler) {
        lock(this) {
            if ((this.m_aEventSinkHelpers != null)) {
                int cnt = this.m_aEventSinkHelpers.Count;
                for (int index = 0; (index < cnt); index = (index + 1)) {
                    quarovia.IActiveFormXEvents_SinkHelper sinkHelper = ((quarovia.IActiveFormXEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                    if (((sinkHelper.m_OnPaintDelegate != null) 
                                && sinkHelper.m_OnPaintDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if ((cnt == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the handler in the OnOutput slot of a new helper with its own cookie.
    /// </summary>
    public void add_OnOutput(quarovia.IActiveFormXEvents_OnOutputEventHandler handler) {
        lock(this) {
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            quarovia.IActiveFormXEvents_SinkHelper sinkHelper = new quarovia.IActiveFormXEvents_SinkHelper();
            int cookie = 0;
            this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_OnOutputDelegate = handler;
            this.m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    /// <summary>
    /// Searches OnOutput slots. As with the other kinds, the connection point is released only when
    /// this removal empties the whole list.
    /// </summary>
    public void remove_OnOutput(quarovia.IActiveFormXEvents_OnOutputEventHandler handler) {
        lock(this) {
            if ((this.m_aEventSinkHelpers != null)) {
                int cnt = this.m_aEventSinkHelpers.Count;
                for (int index = 0; (index < cnt); index = (index + 1)) {
                    quarovia.IActiveFormXEvents_SinkHelper sinkHelper = ((quarovia.IActiveFormXEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                    if (((sinkHelper.m_OnOutputDelegate != null) 
                                && sinkHelper.m_OnOutputDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if ((cnt == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Only casts the given object; no COM call happens until the first add. The cast throws at
    /// once if the object lacks the container interface. A null argument is stored as is and fails
    /// only when the first add calls Init.
    /// </summary>
    public IActiveFormXEvents_EventProvider(object container) {
        this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
    }
    
    /// <summary>
    /// Unadvises every helper still in the list and releases the connection point, as the last
    /// removal does. A later subscription connects anew.
    /// </summary>
    public void Dispose() {
        lock(this) {
            if ((this.m_ConnectionPoint != null)) {
                // Each helper still in the list is unadvised by its cookie. The helpers are not
                // removed one by one, because the whole list is dropped afterward.
                int cnt = this.m_aEventSinkHelpers.Count;
                for (int index = 0; (index < cnt); index = (index + 1)) {
                    quarovia.IActiveFormXEvents_SinkHelper sinkHelper = ((quarovia.IActiveFormXEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                }
                // The release comes only after every Unadvise, since each Unadvise still calls
                // through this connection point.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
        // Runs outside the lock and whether or not a connection was open. A second Dispose finds
        // the connection point null and skips the loop.
        System.GC.SuppressFinalize(this);
    }
}
}
