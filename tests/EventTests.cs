/*
 * Tests the provider that OutputTests.Events builds over a new control for each test, since xUnit
 * makes a new instance of the class per test. The tests cover these behaviours: which event each
 * command raises and in what order; that a ref key changed by one handler reaches the next; that
 * removing and adding handlers twice behaves like a delegate list; and that the control's COM
 * count returns to zero after the last remove or Dispose. Handlers either record names in raised
 * or count calls in removedCalls.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using quarovia;
using Xunit;

namespace quarovia.Tests
{
    public class EventTests
    {
        /// <summary>
        /// Eight commands, one for each event except OnOutput, which the tests expect every
        /// InputAction call to raise.
        /// </summary>
        static readonly string[] EventCommands = { "activate", "click", "create", "dblclick", "destroy", "deactivate", "keypress", "paint" };

        readonly FormQuaroVia control = new FormQuaroVia();
        readonly IActiveFormXEvents_Event events;
        readonly List<string> raised = new List<string>();
        /// <summary>
        /// Counts calls into the three Removed handlers; most tests expect it to stay 0 because
        /// those handlers are removed before any input.
        /// </summary>
        int removedCalls;

        public EventTests()
        {
            events = OutputTests.Events(control);
        }

        /// <summary>
        /// There are three signatures because the OnKeyPress and OnOutput delegates take ref
        /// parameters, while this parameterless one fits the other seven events as a method group.
        /// </summary>
        void Removed() { removedCalls++; }
        void RemovedKeyPress(ref short key) { removedCalls++; }
        void RemovedOutput(ref string command, ref string data) { removedCalls++; }

        /// <summary>Adds a handler to each of the nine events that records which one was raised.</summary>
        void AddRecorders()
        {
            events.add_OnActivate(() => raised.Add("activate"));
            events.add_OnClick(() => raised.Add("click"));
            events.add_OnCreate(() => raised.Add("create"));
            events.add_OnDblClick(() => raised.Add("dblclick"));
            events.add_OnDestroy(() => raised.Add("destroy"));
            events.add_OnDeactivate(() => raised.Add("deactivate"));
            events.add_OnKeyPress((ref short key) => raised.Add("keypress"));
            events.add_OnPaint(() => raised.Add("paint"));
            // The command is recorded so that an OnOutput entry can be told apart from the event
            // raised just before it.
            events.add_OnOutput((ref string command, ref string data) => raised.Add("output " + command));
        }

        [Fact]
        public void Each_command_raises_its_own_event_and_then_OnOutput()
        {
            AddRecorders();
            foreach (var command in EventCommands)
            {
                raised.Clear();
                // For keypress the data becomes the key value, as the next test shows, so "13" is
                // numeric here for every command.
                control.InputAction(command, "13");
                // The event named by the command comes first and OnOutput second.
                Assert.Equal(new[] { command, "output " + command }, raised);
            }
            raised.Clear();
            // A command outside the list raises only OnOutput.
            control.InputAction("say", "hello");
            Assert.Equal(new[] { "output say" }, raised);
        }

        [Fact]
        public void A_key_changed_by_a_handler_reaches_the_next_handler_and_OnOutput()
        {
            short seen = 0;
            string output = null;
            // Handlers run in the order added: this one turns 65 into 97, the next one sees 97,
            // and OnOutput receives the changed key as the text "97".
            events.add_OnKeyPress((ref short key) => key = (short)(key + 32));
            events.add_OnKeyPress((ref short key) => seen = key);
            events.add_OnOutput((ref string command, ref string data) => output = data);

            control.InputAction("keypress", "65");

            Assert.Equal(97, seen);
            Assert.Equal("97", output);
        }

        [Fact]
        public void A_removed_handler_gets_nothing_while_another_on_the_same_event_still_does()
        {
            events.add_OnActivate(Removed);
            events.add_OnClick(Removed);
            events.add_OnCreate(Removed);
            events.add_OnDblClick(Removed);
            events.add_OnDestroy(Removed);
            events.add_OnDeactivate(Removed);
            events.add_OnKeyPress(RemovedKeyPress);
            events.add_OnPaint(Removed);
            events.add_OnOutput(RemovedOutput);
            // The recorders are added after the Removed handlers, so each event holds two handlers
            // when the removals run.
            AddRecorders();
            events.remove_OnActivate(Removed);
            events.remove_OnClick(Removed);
            events.remove_OnCreate(Removed);
            events.remove_OnDblClick(Removed);
            events.remove_OnDestroy(Removed);
            events.remove_OnDeactivate(Removed);
            events.remove_OnKeyPress(RemovedKeyPress);
            events.remove_OnPaint(Removed);
            events.remove_OnOutput(RemovedOutput);

            foreach (var command in EventCommands)
                control.InputAction(command, "13");

            Assert.Equal(0, removedCalls);
            // 16 is the eight commands times two events each: the command's own event and
            // OnOutput.
            Assert.Equal(16, raised.Count);
        }

        /// <summary>
        /// The stand-in's connection point is the control itself, so Mono hands the provider the
        /// control's own RCW: each connect adds one to its count and each release by the provider
        /// takes that off again, so that only the count of its creation is left to release.
        /// </summary>
        [Fact]
        public void Removing_the_last_handler_releases_the_connection_point_and_adding_connects_anew()
        {
            // Each event is connected and disconnected in turn. OnPaint is then added once more to
            // check that a connection made after a full disconnect still delivers.
            events.add_OnActivate(Removed);
            events.remove_OnActivate(Removed);
            events.add_OnClick(Removed);
            events.remove_OnClick(Removed);
            events.add_OnCreate(Removed);
            events.remove_OnCreate(Removed);
            events.add_OnDblClick(Removed);
            events.remove_OnDblClick(Removed);
            events.add_OnDestroy(Removed);
            events.remove_OnDestroy(Removed);
            events.add_OnDeactivate(Removed);
            events.remove_OnDeactivate(Removed);
            events.add_OnKeyPress(RemovedKeyPress);
            events.remove_OnKeyPress(RemovedKeyPress);
            events.add_OnOutput(RemovedOutput);
            events.remove_OnOutput(RemovedOutput);
            events.add_OnPaint(Removed);
            events.remove_OnPaint(Removed);
            events.add_OnPaint(Removed);

            control.InputAction("paint", "");
            events.remove_OnPaint(Removed);

            // Only the paint call made after the re-add reaches Removed.
            Assert.Equal(1, removedCalls);
            // ReleaseComObject returns the count still held, so 0 means the provider kept no
            // reference of its own after the last remove.
            Assert.Equal(0, Marshal.ReleaseComObject(control));
        }

        [Fact]
        public void Disposing_the_provider_unadvises_its_handlers_and_releases_the_connection_point()
        {
            AddRecorders();
            ((System.IDisposable)events).Dispose();

            control.InputAction("click", "");

            // No recorder is called after Dispose, so nothing is recorded.
            Assert.Empty(raised);
            Assert.Equal(0, Marshal.ReleaseComObject(control));
        }

        [Fact]
        public void The_same_handler_added_twice_is_called_twice_and_once_after_one_remove()
        {
            events.add_OnClick(Removed);
            events.add_OnClick(Removed);
            // The same delegate added twice is invoked twice on one click.
            control.InputAction("click", "");
            Assert.Equal(2, removedCalls);

            // Removing it once leaves one copy. Removing a lambda that was never added neither
            // throws nor changes anything, so the count rises by just one.
            events.remove_OnClick(Removed);
            events.remove_OnClick(() => raised.Add("never added"));
            control.InputAction("click", "");
            Assert.Equal(3, removedCalls);
        }
    }
}
