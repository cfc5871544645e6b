/*
 * Holds the Events helper that EventTests also uses to build a provider for a control. It also has
 * one test showing that OnOutput handlers run in the order they were added and share the ref
 * command and data, so the second handler sees what the first wrote.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using quarovia;
using Xunit;

namespace quarovia.Tests
{
    public class OutputTests
    {
        /// <summary>
        /// Creates the event provider that IActiveFormXEvents_Event's ComEventInterface attribute
        /// names, with the control as its one argument, as a host does under Mono.
        /// </summary>
        internal static IActiveFormXEvents_Event Events(FormQuaroVia control)
        {
            var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
                typeof(IActiveFormXEvents_Event), typeof(ComEventInterfaceAttribute));
            // NonPublic is included so a non-public provider constructor is still found; a
            // different control yields a separate provider.
            return (IActiveFormXEvents_Event)Activator.CreateInstance(attribute.EventProvider,
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, new object[] { control }, null);
        }

        [Fact]
        public void InputAction_raises_OnOutput_and_hands_a_rewrite_to_the_next_handler()
        {
            var control = new FormQuaroVia();
            var events = Events(control);
            string firstCommand = null, firstData = null, secondCommand = null, secondData = null;
            events.add_OnOutput((ref string command, ref string data) =>
            {
                firstCommand = command;
                firstData = data;
                // Both ref arguments are rewritten; the non-ASCII "süd" checks that the text
                // reaches the next handler unchanged.
                command = "turned";
                data = "süd";
            });
            events.add_OnOutput((ref string command, ref string data) =>
            {
                secondCommand = command;
                secondData = data;
            });

            control.InputAction("walk", "north");

            // The first handler sees the original input before its own rewrite.
            Assert.Equal("walk", firstCommand);
            Assert.Equal("north", firstData);
            Assert.Equal("turned", secondCommand);
            Assert.Equal("süd", secondData);
        }
    }
}
