/*
 * Fills the primary screen with an embedded browser and two buttons, and runs a ThreadRic worker
 * on a background thread that drives the browser. The worker and the form share public fields:
 * pausa is toggled by the first button and read by the worker's wait; completato is cleared by the
 * worker before each navigation and set on the page's own DocumentCompleted, not a frame's;
 * contenitore holds the loaded page's HTML for the worker to parse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace ZeroRicerkeYoutube
{
    public partial class Form1 : Form
    {

       Thread tx;
       ThreadRic ricercatore;
        public int pausa=0;
        public String contenitore;
        public int completato;

        public Form1()
        {
          InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.completato = 0;
            int larghezzamonitor=Screen.PrimaryScreen.Bounds.Width;
            int altezzamonitor = Screen.PrimaryScreen.Bounds.Height;
            this.Location = new Point(0, 0);
            this.Height = altezzamonitor;
            this.Width = larghezzamonitor;
            
            this.webBrowser1.Location = new Point(0,0);
            // The bottom 120 pixels stay free for the two buttons placed 100 pixels above the
            // screen edge.
            this.webBrowser1.Height = altezzamonitor-120; 
            this.button1.Location =new Point(10, altezzamonitor - 100);
            this.button2.Location = new Point(115 , altezzamonitor - 100);
            this.webBrowser1.Width = larghezzamonitor;

            ricercatore = new ThreadRic(this);
            tx = new Thread(new ThreadStart(ricercatore.inizia));
            // As a background thread it does not keep the process alive after the form closes.
            this.tx.IsBackground = true;
            this.tx.Priority=ThreadPriority.BelowNormal;
            this.tx.Start();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (pausa == 0)
            {
                button1.Text = "Avvio";
                pausa = 1;
            }
            else
            {
                button1.Text = "Pausa";
                pausa = 0;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Skip: aborting ends the current round at once, and the worker swallows the abort;
            // the template was saved before that round's search, so the new worker builds the
            // following query.
            tx.Abort();
            ricercatore = new ThreadRic(this);
            tx = new Thread(new ThreadStart(ricercatore.inizia));
            this.tx.IsBackground = true;
            this.tx.Priority = ThreadPriority.BelowNormal;
            this.tx.Start();
        }

        private void Form1_KeyPress(object sender, KeyPressEventArgs e)
        {
            MessageBox.Show(e.KeyChar.ToString());
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A frame completes under its own address; only the page's own completion counts.
            if (e.Url != webBrowser1.Url)
                return;
            contenitore = webBrowser1.DocumentText;
            completato = 1;
        }

    
    }
}
