/*
 * STAND-IN for Mono's browser engine, not a browser: Mono.WebBrowser.Manager loads this assembly
 * (mono-webkit) when MONO_BROWSER_ENGINE=webkit, and the WinForms WebBrowser drives it. It renders
 * nothing. Go fetches the page over HTTP with WebClient, which honours http_proxy, keeps its HTML
 * for Document.DocumentElement.OuterHTML and raises LoadFinished with the URL; a newer Go cancels a
 * load still in progress; "" loads about:blank; a page that can't be fetched completes as an error
 * page showing the message. Members nobody calls do nothing or return defaults.
 */
using System;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
#pragma warning disable 67
    public class WebBrowser : IWebBrowser, INavigation
    {
        readonly object blocco = new object();
        String pagina = "";
        String indirizzo = "about:blank";
        int caricamento;

        public bool Load(IntPtr handle, int width, int height) { return true; }
        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void Render(byte[] data) { }
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }
        public void ExecuteScript(string script) { }
        public bool Initialized { get { return true; } }
        public IWindow Window { get { return null; } }
        public bool Offline { get; set; }
        public INavigation Navigation { get { return this; } }

        public IDocument Document
        {
            get
            {
                IElement radice = (IElement)new Dom(typeof(IElement), nome => nome == "get_OuterHTML" ? pagina : null).GetTransparentProxy();
                return (IDocument)new Dom(typeof(IDocument), nome => nome == "get_DocumentElement" ? radice : nome == "get_Url" ? (object)indirizzo : null).GetTransparentProxy();
            }
        }

        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;

        public bool CanGoBack { get { return false; } }
        public bool CanGoForward { get { return false; } }
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Home() { }
        public void Reload() { }
        public void Reload(ReloadOption option) { }
        public void Stop() { }
        public void Go(int index) { }
        public void Go(int index, bool relative) { }
        public void Go(string url, LoadFlags flags) { }
        public int HistoryCount { get { return 0; } }

        public void Go(string url)
        {
            int questo = Interlocked.Increment(ref caricamento);
            ThreadPool.QueueUserWorkItem(delegate
            {
                String testo = "";
                if (String.IsNullOrEmpty(url))
                    url = "about:blank";
                else
                    try
                    {
                        testo = new WebClient().DownloadString(url);
                    }
                    catch (System.Exception e)
                    {
                        testo = "<html><body><h1>Errore</h1><p>" + WebUtility.HtmlEncode(e.Message) + "</p></body></html>";
                    }
                lock (blocco)
                {
                    // Only the newest load completes, as in a browser.
                    if (questo != caricamento)
                        return;
                    pagina = testo;
                    indirizzo = url;
                }
                LoadFinishedEventHandler finito = LoadFinished;
                if (finito != null)
                    finito(this, new LoadFinishedEventArgs(url));
            });
        }

        /// <summary>
        /// Answers the called members of a DOM interface through the given function; every other
        /// member returns null or its type's default.
        /// </summary>
        class Dom : RealProxy
        {
            readonly Func<String, object> risposta;

            public Dom(Type tipo, Func<String, object> risposta) : base(tipo)
            {
                this.risposta = risposta;
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage chiamata = (IMethodCallMessage)msg;
                object valore = risposta(chiamata.MethodName);
                Type tipo = ((MethodInfo)chiamata.MethodBase).ReturnType;
                if (valore == null && tipo.IsValueType && tipo != typeof(void))
                    valore = Activator.CreateInstance(tipo);
                return new ReturnMessage(valore, null, 0, chiamata.LogicalCallContext, chiamata);
            }
        }
    }
}
