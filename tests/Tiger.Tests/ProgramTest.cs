using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// The harness the FormMain tests share: the device stand-in (stubs/T1IF) serves a copy of stubs/T1IF/sample from
    /// a temp device folder, the program works in a temp app folder. Modal dialogs are answered by a timer through
    /// _answerWith (default: _reply, OK unless a class sets another); their texts (Mono's message box keeps it in
    /// msgbox_text) are kept in _shown. Classes deriving from this belong in the T1IF_DEVICE collection.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        protected const string Serial = "T100123";
        protected readonly string _dir;
        protected readonly string _device;
        private readonly string _oldDir = Environment.CurrentDirectory;
        protected readonly List<string> _shown = new List<string>();
        private readonly System.Windows.Forms.Timer _answer = new System.Windows.Forms.Timer { Interval = 50 };
        protected DialogResult _reply = DialogResult.OK;
        protected Action<Form> _answerWith;
        protected FormMain _form;

        protected ProgramTest()
        {
            _dir = Path.Combine(Path.GetTempPath(), "Tiger" + GetType().Name + Guid.NewGuid().ToString("N"));
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs/T1IF/sample")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            _device = Path.Combine(_dir, "device");
            Directory.CreateDirectory(_device);
            foreach (string f in Directory.GetFiles(Path.Combine(root, "stubs/T1IF/sample")))
            {
                File.Copy(f, Path.Combine(_device, Path.GetFileName(f)));
            }
            Directory.CreateDirectory(Path.Combine(_dir, "app"));
            Environment.CurrentDirectory = Path.Combine(_dir, "app");
            Environment.SetEnvironmentVariable("T1IF_DEVICE", _device);

            _answerWith = f => f.DialogResult = _reply;
            _answer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != _form && f.Modal && f.Visible).ToList())
                {
                    FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    _shown.Add(f.GetType().Name + ": " + (message != null ? message.GetValue(f) : string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text))) + " " + f.Text);
                    _answerWith(f);
                }
            };
            _answer.Start();
        }

        public void Dispose()
        {
            _answer.Stop();
            if (_form != null)
            {
                _form.Dispose();
            }
            Cleanup();
            Environment.CurrentDirectory = _oldDir;
            Directory.Delete(_dir, true);
        }

        /// <summary>A class's own cleanup, after the window is gone and before the folders are.</summary>
        protected virtual void Cleanup()
        {
        }

        protected static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Every control inside c, at any depth.</summary>
        protected static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));
        }

        protected static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        protected void Pump(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 60000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), "timed out; dialogs: " + string.Join(" | ", _shown) + "; nodes: " +
                string.Join(" ", Tree.Nodes.Find("Connect", false).SelectMany(n => n.Nodes.Cast<TreeNode>()).SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).Select(n => n.Name)));
        }

        protected TreeView Tree { get { return Get<TreeView>(_form, "treeViewNavigator"); } }

        protected TreeNode Node(string name)
        {
            return Tree.Nodes.Find(name, true).FirstOrDefault();
        }

        protected void Select(string name)
        {
            Tree.SelectedNode = Node(name);
            Application.DoEvents();
        }

        protected void Start()
        {
            _form = new FormMain();
            _form.Show();
            Application.DoEvents();
        }

        /// <summary>Waits for the read sequence to end: the summary step selects the Summary node and unlocks.</summary>
        protected void WaitRead()
        {
            Pump(() => Tree.Enabled && Tree.SelectedNode != null && Tree.SelectedNode.Name == "Summary," + Serial);
        }

        /// <summary>Starts the program unless it runs, presses Read on the Instrument(s) view and waits for the read.</summary>
        protected void Read()
        {
            if (_form == null)
            {
                Start();
            }
            Select("Connect");
            Get<Button>(Get<CtlConnect>(_form, "connectControl"), "buttonRead").PerformClick();
            WaitRead();
        }
    }
}
