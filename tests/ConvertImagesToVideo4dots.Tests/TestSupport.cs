using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots.Tests
{
    /// <summary>
    /// Reaches the program's non-public handlers and fields, and answers its modal dialogs.
    /// </summary>
    internal static class TestSupport
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        internal static object Invoke(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        // Acts on the next modal dialog once it is open (ShowDialog blocks the test otherwise);
        // disposing the timer it returns stops the wait.
        internal static Timer OnDialog(Action<Form> act)
        {
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                Form d = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible);
                if (d == null) return;
                t.Stop();
                act(d);
            };
            t.Start();
            return t;
        }
    }
}
