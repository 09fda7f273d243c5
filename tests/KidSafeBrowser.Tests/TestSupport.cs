using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Web_Browser;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KidSafeBrowser.Tests
{
    /// <summary>
    /// Each test gets a fresh install folder, trial count 0 and default settings. The run keeps its
    /// registry (HKLM through MONO_REGISTRY_PATH, HKCU under HOME) in a folder of its own.
    /// </summary>
    public abstract class BrowserTest : IDisposable
    {
        protected static readonly string RunDir = Path.Combine(Path.GetTempPath(), "kidsafe-tests-" + Guid.NewGuid().ToString("N"));
        protected readonly string InstallDir;

        static BrowserTest()
        {
            Directory.CreateDirectory(RunDir);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(RunDir, "registry"));
            Environment.SetEnvironmentVariable("HOME", RunDir);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        protected BrowserTest()
        {
            InstallDir = Path.Combine(RunDir, Guid.NewGuid().ToString("N"), "BriviNia", "KidSafeBrowser");
            Directory.CreateDirectory(InstallDir);
            Registry.LocalMachine.DeleteSubKeyTree("Software", false);
            Registry.CurrentUser.DeleteSubKeyTree("Software", false);
            Registry.ClassesRoot.DeleteSubKeyTree("http", false);
            RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser");
            key.SetValue("installLoc", InstallDir);
            key.SetValue("rval", 0);
            Utils.setFilePaths();
            foreach (SettingsProperty p in Settings1.Default.Properties)
            {
                if (p.PropertyType == typeof(string))
                    Settings1.Default[p.Name] = p.DefaultValue;
            }
            Settings1.Default.timeUserBegan = DateTime.Now;
            Utils.webSites.Clear();
            Utils.webSites.AddRange(Utils.defaultSites);
            Utils.history.Clear();
            Utils.endNow = false;
            Utils.key = 0;
            Utils.FLASH = Utils.SHOCKWAVE = false;
        }

        public virtual void Dispose()
        {
            WebRequest.DefaultWebProxy = null;
        }

        protected static void RunProgram()
        {
            typeof(Utils).Assembly.EntryPoint.Invoke(null, null);
        }

        /// <summary>
        /// Starts the program as a user would: the licence check is refused, the trial goes on
        /// and the plug-in window, where it shows, is passed. The steps answer the main window
        /// and what it opens. Returns what each answered window told, the trial's first.
        /// </summary>
        protected static List<string> StartProgram(params Ui.Step[] steps)
        {
            List<Ui.Step> all = new List<Ui.Step> { Ui.On<FormTrial>(f => Click(f, "buttonTryIt")) };
            if (Settings1.Default.dontShowFlashWin != "true")
                all.Add(Ui.On<FormFlash>(f => Click(f, "buttonNext")));
            all.AddRange(steps);
            using (new LocalServer("n1n3").AsProxy())
            using (Ui ui = new Ui(all.ToArray()))
            {
                RunProgram();
                ui.Done();
                return ui.Told;
            }
        }

        protected static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        protected static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        protected static void Click(object form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        /// <summary>Pumps the message loop until the condition holds.</summary>
        protected static void WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }
    }

    /// <summary>
    /// Answers, in order, the windows the code under test opens, as a user would; each answer waits
    /// for a window of its kind. What each answered window said is kept in Told. A window left
    /// still open after 40 seconds is closed and the test fails.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public sealed class Step
        {
            public Func<Form, bool> Fits;
            public Action<Form> Act;
        }

        readonly Queue<Step> steps;
        readonly HashSet<Form> seen = new HashSet<Form>();
        readonly HashSet<Form> initial = new HashSet<Form>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        readonly DateTime deadline = DateTime.Now.AddSeconds(40);
        public readonly List<string> Told = new List<string>();
        Exception error;

        public Ui(params Step[] answers)
        {
            steps = new Queue<Step>(answers);
            foreach (Form f in Application.OpenForms)
                initial.Add(f);
            seen.UnionWith(initial);
            timer.Interval = 100;
            timer.Tick += Tick;
            timer.Start();
        }

        public static Step On<T>(Action<T> act, Func<T, bool> when = null) where T : Form
        {
            return new Step { Fits = f => f is T && (when == null || when((T)f)), Act = f => act((T)f) };
        }

        /// <summary>A message box, answered with the button of that text.</summary>
        public static Step Message(string button)
        {
            return new Step
            {
                Fits = f => f.GetType().Name == "MessageBoxForm",
                Act = f =>
                {
                    foreach (Control c in f.Controls)
                        if (c is Button && c.Text == button)
                            ((Button)c).PerformClick();
                }
            };
        }

        void Tick(object sender, EventArgs e)
        {
            foreach (Form f in new ArrayList(Application.OpenForms))
            {
                if (DateTime.Now > deadline && !initial.Contains(f))
                {
                    error = error ?? new TimeoutException("still open: " + TextOf(f));
                    f.Close();
                    continue;
                }
                if (seen.Contains(f) || !f.Visible || steps.Count == 0 || !steps.Peek().Fits(f))
                    continue;
                seen.Add(f);
                Told.Add(TextOf(f));
                Action<Form> act = steps.Dequeue().Act;
                // posted, so that windows the answer opens get answered too
                f.BeginInvoke((MethodInvoker)delegate
                {
                    try { act(f); }
                    catch (Exception ex) { error = error ?? ex; f.Close(); }
                });
            }
        }

        /// <summary>The text a window shows: its title and the text of its controls.</summary>
        public static string TextOf(Form f)
        {
            FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            StringBuilder text = new StringBuilder(f.Text);
            if (message != null)
                text.Append(" | ").Append(message.GetValue(f));
            AppendTexts(f, text);
            return text.ToString();
        }

        static void AppendTexts(Control parent, StringBuilder text)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.Visible && c.Text != "")
                    text.Append(" | ").Append(c.Text);
                AppendTexts(c, text);
            }
        }

        /// <summary>Fails the test if an answer failed or a window it waited for never came.</summary>
        public void Done()
        {
            timer.Stop();
            if (error != null)
                throw new Exception("answering the windows failed", error);
            Assert.True(steps.Count == 0, steps.Count + " expected window(s) never opened; told: " + string.Join(" // ", Told));
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>
    /// A small HTTP server on 127.0.0.1. It answers plain requests and, as a proxy, requests for
    /// the program's fixed addresses; a null answer is a 404.
    /// </summary>
    public sealed class LocalServer : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly Func<string, byte[]> answer;
        public readonly List<string> Requests = new List<string>();

        public LocalServer(Func<string, byte[]> sentAnswer)
        {
            answer = sentAnswer;
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public LocalServer(string body) : this(url => Encoding.UTF8.GetBytes(body)) { }

        public string Url
        {
            get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/"; }
        }

        /// <summary>Sends the program's requests for its fixed addresses here.</summary>
        public LocalServer AsProxy()
        {
            WebRequest.DefaultWebProxy = new WebProxy(Url, true);
            return this;
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        StreamReader reader = new StreamReader(stream);
                        string target = reader.ReadLine().Split(' ')[1];
                        while (reader.ReadLine() != "") { }
                        lock (Requests)
                            Requests.Add(Uri.UnescapeDataString(target));
                        byte[] body = answer(target);
                        string head = body == null
                            ? "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"
                            : "HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                        byte[] headBytes = Encoding.ASCII.GetBytes(head);
                        stream.Write(headBytes, 0, headBytes.Length);
                        if (body != null)
                            stream.Write(body, 0, body.Length);
                    }
                }
            }
            catch (Exception)
            {
                // the listener was stopped
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
