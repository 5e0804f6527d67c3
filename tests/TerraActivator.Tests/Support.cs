using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Win32;
using Terra.Managment;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TerraActivator.Tests
{
    /// <summary>
    /// Each test starts with no key plugged, no licence, proxy and registration in the registry, and
    /// no service registered, and leaves the same behind.
    /// </summary>
    public abstract class MachineTest : IDisposable
    {
        public const int Pass1 = 21479, Pass2 = 25354; // MachineInfo.GetPar(1, 85864), GetPar(2, 75699)
        public const string LicenseKeyPath = @"Software\TALNENIX\Terra\License";
        public const string ProxyKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";

        [DllImport("HASPMS32.DLL")]
        private static extern void hasp_stub_plug(int id, int pass1, int pass2, int network);

        protected MachineTest()
        {
            Reset();
            // Windows always has this key; Mono's registry starts without it.
            Registry.CurrentUser.CreateSubKey(ProxyKeyPath).Close();
        }

        public void Dispose()
        {
            Reset();
        }

        private static void Reset()
        {
            Plug(0, false);
            Plug(0, true);
            typeof(MachineInfo).GetField("_netHasp", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\TALNENIX", false);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\TALNENIX", false);
            Registry.CurrentUser.DeleteSubKeyTree(ProxyKeyPath, false);
            ServiceManager.Services.UnloadAllServices();
        }

        /// <summary>Plugs a key with the program's passwords (id 0 pulls it).</summary>
        public static void Plug(int id, bool network)
        {
            hasp_stub_plug(id, Pass1, Pass2, network ? 1 : 0);
        }

        public static void StoreLicense(string key, string xml)
        {
            using (RegistryKey license = Registry.LocalMachine.CreateSubKey(LicenseKeyPath))
                license.SetValue(key, xml);
        }

        public static string StoredLicense(string key)
        {
            using (RegistryKey license = Registry.LocalMachine.OpenSubKey(LicenseKeyPath))
                return license == null ? null : (string)license.GetValue(key);
        }

        /// <summary>A licence as the server would send it, with an activation id but no valid signature.</summary>
        public static string UnsignedLicense(string key)
        {
            return "<TalnenixLicense><License><KEY>" + key + "</KEY><AID>A-1</AID><SID>S-1</SID><Application>1</Application>"
                + "<Version>9</Version></License><Signature>AAAA</Signature></TalnenixLicense>";
        }

        /// <summary>Runs AppTerraActivator.Main as the runtime would.</summary>
        public static void RunProgram(string command)
        {
            MethodInfo main = typeof(FormActivatorNew).Assembly.GetType("TerraActivator.AppTerraActivator")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                main.Invoke(null, new object[] { new[] { command } });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }
    }

    /// <summary>
    /// The licence-server stand-in on a free loopback port, with the program's setting pointed at it.
    /// </summary>
    public sealed class TestServer : IDisposable
    {
        private readonly global::LicenseServer.LicenseServer _server;

        public TestServer()
        {
            _server = new global::LicenseServer.LicenseServer(FreePort());
            _server.Start();
            PointClientAt(_server.Url);
        }

        public string Url
        {
            get { return _server.Url; }
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public static void PointClientAt(string url)
        {
            Properties.Settings.Default["TerraActivator_Talnenix_LicenseService_LicenseService4"] = url;
        }

        public void Dispose()
        {
            _server.Dispose();
        }
    }

    /// <summary>
    /// Runs program code on a thread of its own, as a desktop program's UI thread, and plays the
    /// user: each step waits for the window it names to be on top and acts on it. Message boxes that
    /// no step expects are closed; every message box's text is kept in Messages.
    /// </summary>
    public sealed class Ui
    {
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> _steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        public readonly List<string> Messages = new List<string>();

        public Ui When<T>(Func<T, bool> when, Action<T> act) where T : Form
        {
            _steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T && when((T)f), f => act((T)f)));
            return this;
        }

        /// <summary>Answers the next message box.</summary>
        public Ui Answer(DialogResult answer)
        {
            _steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => MessageText(f) != null, f => f.DialogResult = answer));
            return this;
        }

        public static string MessageText(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text == null ? null : (string)text.GetValue(form);
        }

        /// <summary>Shows the wizard's panel of that type, through FormActivatorNew's own fields.</summary>
        public static bool Shows(FormActivatorNew form, AFormType type, bool idle = true)
        {
            var panel = MachineTest.Field<TerraActivator.Control.LicenseBase>(form, "_base");
            return panel != null && panel.Result.Type == type
                && !(idle && MachineTest.Field<System.ComponentModel.BackgroundWorker>(form, "backgroundWorker").IsBusy);
        }

        public static void Click(Form form, string button)
        {
            MachineTest.Field<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Mono's WindowsFormsSynchronizationContext posts to the thread that made the first control,
        /// so every test's UI runs on this one thread, as it would in the program.
        /// </summary>
        private static readonly BlockingCollection<Action> UiThread = StartUiThread();

        private static BlockingCollection<Action> StartUiThread()
        {
            var work = new BlockingCollection<Action>();
            Thread thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        public void Run(Action program)
        {
            Exception failure = null;
            bool timedOut = false;
            ManualResetEventSlim finished = new ManualResetEventSlim();
            UiThread.Add(() =>
            {
                DateTime deadline = DateTime.Now.AddSeconds(60);
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (top == null)
                        return;
                    if (DateTime.Now > deadline)
                    {
                        timedOut = true;
                        Messages.Add("still open: " + top.GetType().Name);
                        top.Close();
                        return;
                    }
                    string text = MessageText(top);
                    if (_steps.Count > 0 && _steps.Peek().Key(top))
                    {
                        var step = _steps.Dequeue();
                        if (text != null)
                            Messages.Add(text);
                        top.BeginInvoke((Action)(() => step.Value(top)));
                    }
                    else if (text != null && _steps.Count == 0)
                    {
                        Messages.Add(text);
                        top.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                try
                {
                    program();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                timer.Dispose();
                finished.Set();
            });
            finished.Wait();
            if (failure != null)
                throw new Exception("The program failed: " + failure.Message, failure);
            Assert.False(timedOut, "A window stayed open; messages: " + string.Join(" | ", Messages));
            Assert.Empty(_steps);
        }
    }
}
