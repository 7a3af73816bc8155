using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace QuateRen.Tests
{
    /// <summary>
    /// The program's main window as a test builds it. The licence check at its start awaits the
    /// server; what it would do after the answer is held back for good, so the test works behind
    /// the check. A refused connection could end the check before the window is built, so a
    /// server that takes the request and never answers stands at the configured address meanwhile.
    /// </summary>
    internal sealed class MainWindow : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public readonly frmMain Form;
        private readonly TcpListener silentServer;

        public MainWindow()
        {
            try
            {
                silentServer = new TcpListener(IPAddress.Loopback, new Uri(ConfigurationManager.AppSettings["LicenseServerUrl"]).Port);
                silentServer.Start();
            }
            catch (SocketException)
            {
                silentServer = null;
            }
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new HeldBack());
            Form = new frmMain();
            WindowsFormsSynchronizationContext.AutoInstall = true;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        private sealed class HeldBack : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
            }
        }

        public object Call(string method, params object[] args)
        {
            try
            {
                return typeof(frmMain).GetMethod(method, Members).Invoke(Form, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public T Get<T>(string field)
        {
            return (T)typeof(frmMain).GetField(field, Members).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(frmMain).GetField(field, Members).SetValue(Form, value);
        }

        public void Dispose()
        {
            Form.Dispose();
            if (silentServer != null)
            {
                silentServer.Stop();
            }
        }
    }
}
