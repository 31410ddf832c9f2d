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
        static readonly Dictionary<Form, Answer> answered = new Dictionary<Form, Answer>();

        /// <summary>The button an open dialog was answered with, and the ticks since.</summary>
        sealed class Answer
        {
            public Button Button;
            public int Ticks;
        }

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
        /// that the click opens (an overwrite prompt) gets a tick of its own. A tick can come while
        /// the dialog is still being shown, before its own loop runs, and a click then can be
        /// lost: a dialog still open a second after its answer gets the same click again.
        /// </summary>
        static void AnswerDialogs()
        {
            foreach (Form form in System.Linq.Enumerable.Cast<Form>(Application.OpenForms))
            {
                Answer answer;
                Button button;
                if (!form.Visible)
                {
                    continue;
                }
                if (answered.TryGetValue(form, out answer))
                {
                    if (++answer.Ticks % 20 == 0)
                    {
                        Post(form, answer);
                    }
                    continue;
                }
                string kind = form.GetType().Name;
                if (kind == "MessageBoxForm")
                {
                    Messages.Add(Field<string>(form, "msgbox_text"));
                    button = Field<Button[]>(form, "buttons")[0];
                }
                else if (kind == "DialogForm")
                {
                    var dialog = Field<FileDialog>(form, "owner");
                    string text = Answers.Dequeue();
                    if (text == null)
                    {
                        button = Field<Button>(dialog, "cancelButton");
                    }
                    else
                    {
                        Field<ComboBox>(dialog, "fileNameComboBox").Text = text;
                        button = Field<Button>(dialog, "openSaveButton");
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
                    button = (Button)form.AcceptButton;
                }
                else
                {
                    continue;
                }
                answer = new Answer { Button = button };
                answered[form] = answer;
                // A dialog form can be shown again (a file dialog keeps its form): its answer ends
                // when it is hidden, even between two ticks.
                form.VisibleChanged -= OnVisibleChanged;
                form.VisibleChanged += OnVisibleChanged;
                Post(form, answer);
            }
        }

        static void OnVisibleChanged(object sender, EventArgs e)
        {
            if (!((Form)sender).Visible)
            {
                answered.Remove((Form)sender);
            }
        }

        /// <summary>Clicks the answer's button, unless the dialog has closed since.</summary>
        static void Post(Form form, Answer answer)
        {
            form.BeginInvoke((Action)(() =>
            {
                Answer current;
                if (answered.TryGetValue(form, out current) && current == answer)
                {
                    answer.Button.PerformClick();
                }
            }));
        }
    }
}
