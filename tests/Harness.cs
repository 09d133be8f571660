using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApplication1.Properties;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsFormsApplication1.Tests
{
    /// <summary>
    /// Starts the stand-in server of stubs/ on a loopback port, points the proxy at it, and
    /// creates Form1 as Program does, with the data file's tokens preset so Start asks nothing.
    /// </summary>
    public sealed class App : IDisposable
    {
        public const string Token = "1001-StubAccessToken0hanako";
        public const string TokenSecret = "StubAccessSecret0hanako";
        public static readonly string Root = FindRoot();
        public readonly Process Server;
        public readonly int Port;
        public Form1 Form;
        /// <summary>The last "PIN: n" the stand-in printed (at each request_token).</summary>
        public volatile string Pin;
        static readonly List<System.Windows.Forms.Timer> answering = new List<System.Windows.Forms.Timer>();
        /// <summary>Exceptions of the form's handlers and dialogs that no step answered.</summary>
        static readonly List<string> faults = new List<string>();
        readonly System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 1000 };

        static App()
        {
            // Settings written by tests go to a temporary folder, never the user's.
            string dir = Path.Combine(Path.GetTempPath(), "wfa1-tests-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            Directory.SetCurrentDirectory(dir);
            // Mono shows an unhandled exception of a handler in a dialog, which would wait for a
            // user for ever: the test fails with it instead.
            Application.ThreadException += (s, e) => faults.Add(e.Exception.ToString());
        }

        public App(bool showForm = true, string data = "tests/data.json")
        {
            var psi = new ProcessStartInfo("python3", "-u stubs/server.py --port 0 --data " + data)
            {
                WorkingDirectory = Root, UseShellExecute = false,
                RedirectStandardOutput = true, RedirectStandardError = true
            };
            Server = Process.Start(psi);
            Server.ErrorDataReceived += (s, e) => { };
            Server.BeginErrorReadLine();
            Port = int.Parse(Server.StandardOutput.ReadLine().Substring("PORT=".Length));
            new Thread(() =>
            {
                for (string l; null != (l = Server.StandardOutput.ReadLine());) if (l.StartsWith("PIN: ")) Pin = l.Substring(5);
            }) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Port);
            ResetSettings();
            var openSince = new Dictionary<Form, int>();
            guard.Tick += (s, e) =>
            {
                foreach (Form f in OpenDialogs())
                {
                    int n;
                    openSince[f] = n = openSince.TryGetValue(f, out n) ? n + 1 : 1;
                    if (30 > n) continue;
                    faults.Add("dialog left unanswered: " + f.Text);
                    f.Close();
                }
            };
            guard.Start();
            if (showForm) Start();
        }

        /// <summary>Creates and shows Form1 as Program does, and waits for the home timeline.</summary>
        public void Start()
        {
            Form = new Form1();
            Form.Show();
            Pump(() => 0 == Get<int>(Form, "onHomeLoad") && 0 < Obj(7).tweets.Count);
        }

        public static void ResetSettings()
        {
            Settings s = Settings.Default;
            s.Reset();
            s.AccessToken = Token;
            s.AccessTokenSecret = TokenSecret;
            s.UserId = "1001";
            s.ScreenName = "hanako";
            s.autoRead = 0;
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "server.py"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        /// <summary>Runs the message loop until the condition holds (or the time is up).</summary>
        public static bool Pump(Func<bool> until, int ms = 15000)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                ThrowFaults();
                if (until()) return true;
                Thread.Sleep(20);
            }
            return until();
        }

        static void ThrowFaults()
        {
            if (0 == faults.Count) return;
            string all = string.Join("\n", faults);
            faults.Clear();
            throw new Xunit.Sdk.XunitException(all);
        }

        /// <summary>Lets the answers of reads already started arrive.</summary>
        public static void Settle(int ms = 1500)
        {
            Pump(() => false, ms);
        }

        public TweetObj Obj(int slot)
        {
            return Get<TweetObj[]>(Form, "homeObj")[slot];
        }

        public T Control<T>(string name)
        {
            return Get<T>(Form, name);
        }

        public object Call(string name, params object[] args)
        {
            return Invoke(Form, name, args);
        }

        /// <summary>A tick of the form's timer, as its interval ending raises it.</summary>
        public void Tick(string timer)
        {
            Invoke(Control<System.Windows.Forms.Timer>(timer), "OnTick", EventArgs.Empty);
        }

        public static readonly Action<Form> Yes = f => f.AcceptButton.PerformClick();
        public static readonly Action<Form> No = f => f.CancelButton.PerformClick();

        /// <summary>
        /// Handles the modal dialogs the next call opens, one step each (a step must close it).
        /// </summary>
        public static void Answer(params Action<Form>[] steps)
        {
            var queue = new Queue<Action<Form>>(steps);
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            answering.Add(timer);
            timer.Tick += (s, e) =>
            {
                foreach (Form f in OpenDialogs())
                {
                    if (0 < queue.Count) queue.Dequeue()(f);
                }
                if (0 == queue.Count) timer.Dispose();
            };
            timer.Start();
        }

        /// <summary>The modal forms open now (a copy, since a step closes them).</summary>
        static List<Form> OpenDialogs()
        {
            var open = new List<Form>();
            foreach (Form f in Application.OpenForms) if (f.Modal) open.Add(f);
            return open;
        }

        /// <summary>
        /// GET (or, with a form body, POST) through the stand-in as the account (the data file's
        /// Basic pair).
        /// </summary>
        public string Fetch(string url, string post = null)
        {
            var wc = new WebClient();
            wc.Encoding = System.Text.Encoding.UTF8;
            wc.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("YOUR_AUTH_TOKEN:YOUR_AUTH_SECRET"));
            if (null != post) wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            return null == post ? wc.DownloadString(url) : wc.UploadString(url, post);
        }

        /// <summary>Colour (ARGB) of the first occurrence of token in the box.</summary>
        public static int ColourOf(RichTextBox box, string token)
        {
            int at = box.Text.IndexOf(token, StringComparison.Ordinal);
            Xunit.Assert.True(0 <= at, token + " not shown in: " + box.Text);
            box.Select(at, token.Length);
            return box.SelectionColor.ToArgb();
        }

        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
        }

        public static object Invoke(object o, string name, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public void Dispose()
        {
            // Steps left unused (a guard for an error box that never came) must not answer the
            // dialogs of later tests.
            foreach (var t in answering) t.Dispose();
            answering.Clear();
            guard.Dispose();
            if (null != Form) Form.Dispose();
            try { Server.Kill(); } catch { }
            Server.Dispose();
            ThrowFaults();
        }
    }
}
