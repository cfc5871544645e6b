/*
 * Drives the control from the console. It sets a font and reads it back, then builds the event
 * provider by reflection and subscribes one printing handler to each of the nine events. Each
 * input line goes to InputAction until input ends, and the same delegate instances are then
 * unsubscribed.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using quarovia;
using stubs;

namespace example
{
    /// <summary>
    /// Creates the control, sets its font, prints every event it raises, and passes each line of
    /// standard input to InputAction: the first word is the command, the rest of the line the data.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            var control = new FormQuaroVia();
            control.let_Font(new StdFont { Name = "Courier New", Size = 10 });
            Console.WriteLine("Font: " + control.get_Font().Name);

            // Mono leaves ComEventInterface to the host: create the provider that it names.
            var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
                typeof(IActiveFormXEvents_Event), typeof(ComEventInterfaceAttribute));
            // The binding flags include NonPublic so that a non-public provider constructor is
            // still found, and the control is its single constructor argument; every add_ and
            // remove_ call below goes through this provider.
            var events = (IActiveFormXEvents_Event)Activator.CreateInstance(attribute.EventProvider,
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, new object[] { control }, null);

            // Each handler is kept in a local so that the identical delegate can be handed to the
            // matching remove_ call after the loop; a lambda written again there would be a
            // different method and would not match.
            IActiveFormXEvents_OnActivateEventHandler activate = () => Console.WriteLine("OnActivate");
            IActiveFormXEvents_OnClickEventHandler click = () => Console.WriteLine("OnClick");
            IActiveFormXEvents_OnCreateEventHandler create = () => Console.WriteLine("OnCreate");
            IActiveFormXEvents_OnDblClickEventHandler dblClick = () => Console.WriteLine("OnDblClick");
            IActiveFormXEvents_OnDestroyEventHandler destroy = () => Console.WriteLine("OnDestroy");
            IActiveFormXEvents_OnDeactivateEventHandler deactivate = () => Console.WriteLine("OnDeactivate");
            // The key arrives by ref, so a handler could change it for later handlers; this one
            // only prints it.
            IActiveFormXEvents_OnKeyPressEventHandler keyPress = (ref short key) => Console.WriteLine("OnKeyPress " + key);
            IActiveFormXEvents_OnPaintEventHandler paint = () => Console.WriteLine("OnPaint");
            IActiveFormXEvents_OnOutputEventHandler output = (ref string command, ref string data) =>
                Console.WriteLine("OnOutput " + command + " " + data);
            events.add_OnActivate(activate);
            events.add_OnClick(click);
            events.add_OnCreate(create);
            events.add_OnDblClick(dblClick);
            events.add_OnDestroy(destroy);
            events.add_OnDeactivate(deactivate);
            events.add_OnKeyPress(keyPress);
            events.add_OnPaint(paint);
            events.add_OnOutput(output);

            string line;
            // ReadLine returns null at end of input, which ends the loop; an empty line is still
            // sent, as command "" with data "".
            while ((line = Console.ReadLine()) != null)
            {
                // A count of 2 splits at the first space only, so "walk north fast" gives command
                // "walk" and data "north fast"; a line without a space gives one word, and data
                // becomes "".
                var words = line.Split(new[] { ' ' }, 2);
                control.InputAction(words[0], words.Length > 1 ? words[1] : "");
            }

            events.remove_OnActivate(activate);
            events.remove_OnClick(click);
            events.remove_OnCreate(create);
            events.remove_OnDblClick(dblClick);
            events.remove_OnDestroy(destroy);
            events.remove_OnDeactivate(deactivate);
            events.remove_OnKeyPress(keyPress);
            events.remove_OnPaint(paint);
            events.remove_OnOutput(output);
        }
    }
}
