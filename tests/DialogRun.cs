using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.CameraPresetTypeR;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.UnitToolCommonOperationController;

namespace CameraPresetTypeR.Tests
{
    /// <summary>
    /// Runs the host's sequence (new, Initialize, ShowDialog, Dispose) on an STA thread. A WinForms timer
    /// reads and answers every message box and runs the test's steps in turn; a step returns false
    /// until what it waits for is on the screen.
    /// </summary>
    internal sealed class DialogRun
    {
        private static readonly BlockingCollection<Action> s_uiQueue = new BlockingCollection<Action>();
        private static Thread s_uiThread;

        private readonly List<Func<bool>> m_steps = new List<Func<bool>>();
        private readonly Queue<DialogResult> m_answers = new Queue<DialogResult>();
        private int m_nextStep;
        private bool m_isPosted;
        private int m_running;

        public readonly List<string> Messages = new List<string>();
        public bool Initialized;
        public DialogResult Result = DialogResult.None;
        public CameraPresetDlg Dialog;

        /// <summary>
        /// The shipped module data with the given lines appended (a later line overrides an earlier one).
        /// </summary>
        public static string Data(params string[] lines)
        {
            string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SimulatedController.DATA_FILE_NAME));
            return text + "\n" + string.Join("\n", lines);
        }

        public DialogRun Step(Func<bool> step)
        {
            m_steps.Add(step);
            return this;
        }

        public DialogRun Step(Action step)
        {
            return Step(() => { step(); return true; });
        }

        /// <summary>
        /// The answer to the next message box that asks Yes or No; unasked, it is No.
        /// </summary>
        public DialogRun Answer(DialogResult answer)
        {
            m_answers.Enqueue(answer);
            return this;
        }

        public DialogRun Run()
        {
            Exception failure = null;
            OnUiThread(() =>
            {
                Control invoker = new Control();
                invoker.CreateControl();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
                Stopwatch watch = Stopwatch.StartNew();
                timer.Tick += (s, e) =>
                {
                    if (watch.Elapsed > TimeSpan.FromSeconds(20))
                    {
                        failure = failure ?? new TimeoutException("Steps left: " + (m_steps.Count - m_nextStep) + "; messages: " + string.Join(" | ", Messages));
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        {
                            form.DialogResult = DialogResult.Cancel;
                        }
                        return;
                    }
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        Messages.Add((string)Get(box, "msgbox_text"));
                        box.DialogResult = (m_answers.Count > 0) ? m_answers.Dequeue() : DialogResult.No;
                        return;
                    }
                    // A step waits until the steps before it have returned, except those that wait in a
                    // register or delete dialog that they opened: the next steps work in that dialog.
                    int childDialogs = Application.OpenForms.OfType<CameraPresetRegistDlg>().Count() + Application.OpenForms.OfType<CameraPresetDeleteDlg>().Count();
                    if (!m_isPosted && m_nextStep < m_steps.Count && m_running <= childDialogs)
                    {
                        // The step runs from the message loop, not inside the tick, so that the timer
                        // goes on answering message boxes while the step waits in a modal dialog.
                        m_isPosted = true;
                        invoker.BeginInvoke((Action)(() =>
                        {
                            m_isPosted = false;
                            int step = m_nextStep;
                            m_nextStep = step + 1;
                            m_running++;
                            try
                            {
                                if (!m_steps[step]())
                                {
                                    m_nextStep = step;
                                }
                            }
                            catch (Exception ex)
                            {
                                failure = failure ?? ex;
                                m_nextStep = m_steps.Count;
                            }
                            m_running--;
                        }));
                    }
                    else if (m_nextStep == m_steps.Count && m_running == 0 && Dialog != null && Dialog.Visible)
                    {
                        Dialog.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                try
                {
                    Dialog = new CameraPresetDlg();
                    Initialized = Dialog.Initialize();
                    if (Initialized)
                    {
                        Result = Dialog.ShowDialog();
                    }
                    Dialog.Dispose();
                }
                catch (Exception ex)
                {
                    failure = failure ?? ex;
                }
                timer.Dispose();
                invoker.Dispose();
            });
            if (failure != null)
            {
                throw new Exception("Dialog run failed", failure);
            }
            return this;
        }

        /// <summary>
        /// Runs the action on the one STA thread that all dialogs of the tests share: WinForms under
        /// Mono keeps posting completions to the thread that showed the first form.
        /// </summary>
        public static void OnUiThread(Action action)
        {
            lock (s_uiQueue)
            {
                if (s_uiThread == null)
                {
                    s_uiThread = new Thread(() =>
                    {
                        foreach (Action next in s_uiQueue.GetConsumingEnumerable())
                        {
                            next();
                        }
                    });
                    s_uiThread.IsBackground = true;
                    s_uiThread.SetApartmentState(ApartmentState.STA);
                    s_uiThread.Start();
                }
            }
            // An exception is handed back to the test: one left on the UI thread would end that thread
            // (as when no X display can be opened), and every later test would wait for it forever.
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                s_uiQueue.Add(() => { try { action(); } catch (Exception ex) { failure = ex; } finally { done.Set(); } });
                done.Wait();
            }
            if (failure != null)
            {
                throw new Exception("UI thread failed", failure);
            }
        }

        /// <summary>
        /// A step that waits for a dialog of the type to open, then acts in it.
        /// </summary>
        public static Func<bool> In<T>(Action<T> action) where T : Form
        {
            return () =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog != null)
                {
                    action(dialog);
                }
                return dialog != null;
            };
        }

        public static object Get(object target, string field)
        {
            Type type = target.GetType();
            FieldInfo info = null;
            while (info == null && type != null)
            {
                info = type.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                type = type.BaseType;
            }
            return info.GetValue(target);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)Get(target, field);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// The words of the camera unit's buffer memory from the address.
        /// </summary>
        public static ushort[] Words(int address, int count)
        {
            return SimulatedController.Current.Read(address, count);
        }

        public static string Text(Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID id)
        {
            using (var table = Mileria.GXW3.Resource.StringTable.Managed.StringTable.CreateStringTable(typeof(DialogRun)))
            {
                return table.GetString(id);
            }
        }

        public static string Format(Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID id, params object[] args)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, Text(id), args);
        }
    }
}
