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
    /// each MessageBox is recorded in Messages and closed; a file dialog takes the next entry of
    /// Answers (null cancels), and so does an InputBox, whose proposed text is recorded.
    /// </summary>
    static class Ui
    {
        public static readonly List<string> Messages = new List<string>();
        public static readonly Queue<string> Answers = new Queue<string>();
        static Control invoker;
        static readonly HashSet<Form> answered = new HashSet<Form>();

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

        /// <summary>
        /// Answers each dialog once. The click is posted, so that the tick returns first: a dialog
        /// that the click opens (an overwrite prompt) gets a tick of its own.
        /// </summary>
        static void AnswerDialogs()
        {
            answered.RemoveWhere(form => !form.Visible);
            foreach (Form form in System.Linq.Enumerable.Cast<Form>(Application.OpenForms))
            {
                if (!form.Visible || !answered.Add(form))
                {
                    continue;
                }
                string kind = form.GetType().Name;
                if (kind == "MessageBoxForm")
                {
                    Messages.Add(Field<string>(form, "msgbox_text"));
                    Post(form, Field<Button[]>(form, "buttons")[0]);
                }
                else if (kind == "DialogForm")
                {
                    var dialog = Field<FileDialog>(form, "owner");
                    string answer = Answers.Dequeue();
                    if (answer == null)
                    {
                        Post(form, Field<Button>(dialog, "cancelButton"));
                    }
                    else
                    {
                        Field<ComboBox>(dialog, "fileNameComboBox").Text = answer;
                        Post(form, Field<Button>(dialog, "openSaveButton"));
                    }
                }
                else if (form.Modal && form.AcceptButton != null)
                {
                    // An InputBox: its proposed text is recorded, then replaced by the answer.
                    foreach (Control control in form.Controls)
                    {
                        if (control is TextBox)
                        {
                            Messages.Add(control.Text);
                            control.Text = Answers.Dequeue();
                        }
                    }
                    Post(form, (Button)form.AcceptButton);
                }
                else
                {
                    answered.Remove(form);
                }
            }
        }

        static void Post(Form form, Button button)
        {
            form.BeginInvoke((Action)button.PerformClick);
        }
    }
}
