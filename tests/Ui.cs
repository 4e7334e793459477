using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Mongaba.Core;
using Mongaba.Core.Factory;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mongaba.Tests
{
    /// <summary>
    /// The UI thread of the tests: a message loop that runs forms as Application.Run does in Program.Main.
    /// </summary>
    static class Ui
    {
        static readonly Control host;

        static Ui()
        {
            var ready = new ManualResetEvent(false);
            Control created = null;
            var thread = new Thread(() =>
            {
                created = new Control();
                created.CreateControl();
                var handle = created.Handle;
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            host = created;
        }

        /// <summary>
        /// Runs on the UI thread; a UI thread that does not answer fails the test.
        /// </summary>
        public static T Run<T>(Func<T> f)
        {
            if (!host.InvokeRequired)
                return f();
            IAsyncResult result = host.BeginInvoke(f);
            if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("The UI thread does not answer.");
            return (T)host.EndInvoke(result);
        }

        public static void Run(Action a)
        {
            Run(() => { a(); return true; });
        }

        /// <summary>
        /// A form opened as the program opens it, on this machine's loopback address.
        /// </summary>
        public static frmMainWindow MainWindow()
        {
            return Run(() =>
            {
                var form = new frmMainWindow();
                form.Show();
                Utilities.HostIp = IPAddress.Loopback;
                return form;
            });
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return Run(() => (T)form.Controls.Find(name, true).Single());
        }

        public static void Click(Form form, string menuItem)
        {
            Run(() => form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == menuItem).PerformClick());
        }

        /// <summary>
        /// Answers the message box with this caption as its user would, on the thread that shows it.
        /// </summary>
        public static void Answer(string caption, DialogResult result)
        {
            Form box = null;
            Assert.True(WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Text == caption)) != null, 30), caption);
            box.BeginInvoke(new MethodInvoker(() => box.DialogResult = result));
        }

        /// <summary>
        /// A service of another machine, at the given address.
        /// </summary>
        public static ServiceHost Host(object service, Type contract, EndpointAddress address, System.ServiceModel.Channels.Binding binding)
        {
            var host = new ServiceHost(service, address.Uri);
            host.Description.Endpoints.Clear();
            host.AddServiceEndpoint(contract, binding, "");
            host.Open();
            return host;
        }

        /// <summary>
        /// A datagram from another machine to this machine's UDP port.
        /// </summary>
        public static void Datagram(string text, int port)
        {
            using (var udp = new UdpClient())
                udp.Send(Encoding.ASCII.GetBytes(text), text.Length, new IPEndPoint(IPAddress.Loopback, port));
        }

        /// <summary>
        /// Closes the main windows that a test left open and stops this machine's services.
        /// </summary>
        public static void Reset()
        {
            Run(() =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    form.Close();
            });
            CoordinatorFactory.StopLocalInstance();
            ProcessFactory.StopLocalInstance();
        }

        /// <summary>
        /// Waits until the condition, checked on the UI thread, holds.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (Run(condition))
                    return true;
                Thread.Sleep(200);
            }
            return false;
        }
    }
}
