/*
 * Runs the program as a user starts it, for one test: the settings and template files in a new
 * working directory, the video-site stand-in on a free port of 127.0.0.1 reached through
 * http_proxy, the browser-engine stand-in through MONO_BROWSER_ENGINE=webkit, and a real Form1
 * shown on the tests' one UI thread, whose Load starts the ThreadRic worker. Dispose ends the
 * worker and the form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZeroRicerkeYoutube.Tests
{
    class Programma : IDisposable
    {
        public const String Testata = "4x4|u5 RiCerCAVIdeOYuoTube < ";

        static Programma()
        {
            TcpListener libero = new TcpListener(IPAddress.Loopback, 0);
            libero.Start();
            int porta = ((IPEndPoint)libero.LocalEndpoint).Port;
            libero.Stop();
            new Thread(() => VideoSite.Program.Main(new[] { porta.ToString() })) { IsBackground = true }.Start();
            Assert.True(Attendi(() =>
            {
                try { new TcpClient("127.0.0.1", porta).Close(); return true; }
                catch (SocketException) { return false; }
            }, 20000), "the video site did not start");
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + porta);
            // As .NET does under a debugger: a control used off the thread that made it throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            // One UI thread for all the tests, as in the program: each form is shown on it.
            ManualResetEvent pronto = new ManualResetEvent(false);
            Control nuova = null;
            Thread ui = new Thread(() =>
            {
                nuova = new Control();
                IntPtr maniglia = nuova.Handle;
                pronto.Set();
                Application.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            pronto.WaitOne();
            guida = nuova;
        }

        static Control guida;
        readonly String cartella = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public Form1 form;

        public Programma(String modello, int segno)
        {
            Directory.CreateDirectory(cartella);
            File.WriteAllText(Path.Combine(cartella, "setta.4x4"), "modello.txt\n");
            File.WriteAllText(Path.Combine(cartella, "modello.txt"), modello + "\n" + segno + "\n");
            Directory.SetCurrentDirectory(cartella);
            guida.Invoke((Action)(() => form = new Form1()));
            // The start page loads first, so that its completion can't be taken for the first search's.
            Assert.True(Attendi(() => form.completato == 1, 10000), "the start page did not load");
            guida.Invoke((Action)form.Show);
        }

        public String Modello { get { return File.ReadAllText(Path.Combine(cartella, "modello.txt")); } }

        public String Indirizzo { get { return (String)form.Invoke((Func<String>)(() => form.webBrowser1.Url == null ? "" : form.webBrowser1.Url.OriginalString)); } }

        /// <summary>Clicks the button that shows the given text, on the UI thread.</summary>
        public void Clicca(String testo)
        {
            form.Invoke((Action)(() => Pulsante(testo).PerformClick()));
        }

        public Button Pulsante(String testo)
        {
            foreach (Control c in form.Controls)
                if (c is Button && c.Text == testo)
                    return (Button)c;
            return null;
        }

        /// <summary>Waits up to ms milliseconds for the condition; returns whether it held.</summary>
        public static bool Attendi(Func<bool> condizione, int ms)
        {
            Stopwatch orologio = Stopwatch.StartNew();
            while (!condizione())
            {
                if (orologio.ElapsedMilliseconds > ms)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>Waits for the title of the round that searches the given query.</summary>
        public void AttendiRicerca(String query, int ms)
        {
            Attendi(() => form.Text == Testata + query + " >", ms);
            Assert.True(form.Text == Testata + query + " >", form.Text + " on " + Indirizzo + ": " + form.contenitore);
        }

        public Thread Lavoratore { get { return (Thread)typeof(Form1).GetField("tx", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form); } }

        public void Dispose()
        {
            Thread lavoratore = Lavoratore;
            lavoratore.Abort();
            lavoratore.Join(5000);
            form.Invoke((Action)form.Close);
            Directory.Delete(cartella, true);
        }
    }
}
