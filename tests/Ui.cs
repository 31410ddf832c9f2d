using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxsaNor.Tests
{
    /// <summary>
    /// One Windows Forms thread for all tests. A timer on it answers the dialogs the forms open:
    /// each MessageBox is recorded in Messages and closed; a file dialog or InputBox takes the next
    /// entry of Answers (null cancels).
    /// </summary>
    static class Ui
    {
        public static readonly List<string> Messages = new List<string>();
        public static readonly Queue<string> Answers = new Queue<string>();
        static Control invoker;

        static Ui()
        {
            var ready = new ManualResetEvent(false);
            Control control = null;
            var thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                IntPtr handle = control.Handle;
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => AnswerDialogs();
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            invoker = control;
        }

        public static void Run(Action action)
        {
            invoker.Invoke(action);
        }

        public static T Run<T>(Func<T> func)
        {
            return (T)invoker.Invoke(func);
        }

        /// <summary>Runs action on the forms' thread and returns the messages it showed.</summary>
        public static List<string> Click(Action action)
        {
            Messages.Clear();
            Run(action);
            return new List<string>(Messages);
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        static void AnswerDialogs()
        {
            foreach (Form form in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
            {
                string kind = form.GetType().Name;
                if (kind == "MessageBoxForm")
                {
                    Messages.Add(Field<string>(form, "msgbox_text"));
                    Field<Button[]>(form, "buttons")[0].PerformClick();
                }
                else if (kind == "DialogForm")
                {
                    var dialog = Field<FileDialog>(form, "owner");
                    string answer = Answers.Dequeue();
                    if (answer == null)
                    {
                        Field<Button>(dialog, "cancelButton").PerformClick();
                    }
                    else
                    {
                        Field<ComboBox>(dialog, "fileNameComboBox").Text = answer;
                        Field<Button>(dialog, "openSaveButton").PerformClick();
                    }
                }
                else if (form.Modal && form.AcceptButton != null)
                {
                    foreach (Control control in form.Controls)
                    {
                        if (control is TextBox)
                        {
                            control.Text = Answers.Dequeue();
                        }
                    }
                    ((Button)form.AcceptButton).PerformClick();
                }
            }
        }
    }
}
