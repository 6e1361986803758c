/*
 * Helpers that let the tests drive WinForms: find a control by name under a parent, click a
 * button, act on a modal dialog once it opens, and read a private field. Parallel runs are off
 * because the tests share Application.OpenForms and the ZC.json file.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    static class Ui
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            // The search is recursive. Single throws when no control, or more than one, has the
            // name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Press(Control parent, string name)
        {
            // PerformClick does nothing unless the button can be selected, so the form must be
            // shown and the button enabled and visible.
            Find<Button>(parent, name).PerformClick();
        }

        // Acts on the first open form that matches, once it is shown (a modal dialog's loop runs the timer).
        public static void OnDialog(Func<Form, bool> match, Action<Form> act)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                if (form == null)
                    return;
                // The timer is disposed before act so it cannot fire again while act opens or
                // closes windows. With no match it keeps polling every 50 ms.
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        public static object Field(object owner, string name)
        {
            // This looks only at private fields declared on the runtime type itself, not at those
            // of base classes. A wrong name gives null and then a NullReferenceException.
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
