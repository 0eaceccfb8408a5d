using System;
using System.Reflection;
using Xunit;

// WinForms tests share one display: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyEmailSender.Tests
{
    /// <summary>
    /// Reaches the dialog's private controls and raises the protected events that WinForms raises.
    /// </summary>
    static class Private
    {
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Raise(object control, string onEvent, EventArgs e)
        {
            control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }
    }
}
