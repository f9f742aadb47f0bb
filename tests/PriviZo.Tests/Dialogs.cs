using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PriviZoTests
{
    /// <summary>
    /// Drives forms as a user would: calls their handlers, and answers the modal dialogs they open
    /// (a timer on the UI thread closes each one with the chosen result).
    /// </summary>
    public static class Dialogs
    {
        /// <summary>The modal dialogs answered so far.</summary>
        public static readonly List<Form> Answered = new List<Form>();

        /// <summary>Answers every modal dialog opened until the returned timer is disposed.</summary>
        public static Timer Answer(DialogResult result)
        {
            Timer timer = new Timer();
            timer.Interval = 30;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal && form.Visible && !Answered.Contains(form))
                    {
                        Answered.Add(form);
                        form.DialogResult = result;
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// As under Application.Run, what is posted to the thread's context comes back on this thread until
        /// disposed. (Mono's WindowsFormsSynchronizationContext posts to the thread that made the process's
        /// first control, and xunit need not run every test on that thread.)
        /// </summary>
        public static IDisposable PostToThisThread()
        {
            return new ThreadContext();
        }

        private sealed class ThreadContext : System.Threading.SynchronizationContext, IDisposable
        {
            private readonly Control mTarget = new Control();
            private readonly System.Threading.SynchronizationContext mOld = Current;

            public ThreadContext()
            {
                mTarget.CreateControl();
                SetSynchronizationContext(this);
                // A control made meanwhile would put mono's context back in place.
                WindowsFormsSynchronizationContext.AutoInstall = false;
            }

            public override void Post(System.Threading.SendOrPostCallback d, object state)
            {
                try
                {
                    mTarget.BeginInvoke(d, state);
                }
                catch (InvalidOperationException)
                {
                    // Disposed: a download the test no longer waits for ends on the pool.
                    base.Post(d, state);
                }
            }

            public void Dispose()
            {
                SetSynchronizationContext(mOld);
                WindowsFormsSynchronizationContext.AutoInstall = true;
                mTarget.Dispose();
            }
        }

        /// <summary>Runs act on the next modal dialog of type T that opens.</summary>
        public static Timer Answer<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 30;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal && f.Visible);
                if (form != null)
                {
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Lets the UI thread run until done holds (at most 20 s), and asserts that it does.</summary>
        public static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(done());
        }

        /// <summary>Calls a (private) method of a form with the given arguments.</summary>
        public static void Call(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        /// <summary>Calls a (private) handler of a form with sender null and empty arguments.</summary>
        public static void Invoke(object form, string handler)
        {
            MethodInfo method = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method.Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Reads a (private) field of a form, such as a control.</summary>
        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(form);
        }
    }
}
