/*
 * STAND-IN for the video site, which these machines can't reach: a small HTTP server on 127.0.0.1
 * that answers, for any host name, as the target of an http_proxy setting. It serves a start page
 * at /, a results page at /results?search_query=Q listing the catalogue's videos (catalogo.txt
 * beside it: id, running time m:ss, title) whose titles hold the most of Q's words, and a video's
 * page at /watch?v=ID after any number of slashes. It prints one line per request.
 * Usage: mono VideoSite.exe [port], 8080 by default.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace VideoSite
{
    /// <summary>
    /// Unlike the real site, it answers every request with a plain HTTP/1.0 reply and closes the
    /// connection after it, whatever the request's method and headers.
    /// </summary>
    public static class Program
    {
        static List<String[]> catalogo;

        public static void Main(String[] args)
        {
            int porta = args.Length > 0 ? int.Parse(args[0]) : 8080;
            catalogo = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalogo.txt"))
                .Where(riga => riga.Trim() != "").Select(riga => riga.Split(new[] { ' ' }, 3)).ToList();
            TcpListener ascolto = new TcpListener(IPAddress.Loopback, porta);
            ascolto.Start();
            Console.WriteLine("VideoSite su 127.0.0.1:" + porta);
            while (true)
            {
                TcpClient cliente = ascolto.AcceptTcpClient();
                new Thread(() => Servi(cliente)) { IsBackground = true }.Start();
            }
        }

        static void Servi(TcpClient cliente)
        {
            using (cliente)
            using (NetworkStream flusso = cliente.GetStream())
            {
                StreamReader lettore = new StreamReader(flusso, Encoding.ASCII);
                String richiesta = lettore.ReadLine() ?? "";
                while (!String.IsNullOrEmpty(lettore.ReadLine())) { }
                String[] parti = richiesta.Split(' ');
                String url = parti.Length > 1 ? parti[1] : "/";
                int stato;
                String detto;
                String pagina = Rispondi(url, out stato, out detto);
                Console.WriteLine(url + " -> " + stato + " " + detto);
                byte[] corpo = Encoding.UTF8.GetBytes(pagina);
                byte[] testa = Encoding.ASCII.GetBytes("HTTP/1.0 " + stato + (stato == 200 ? " OK" : " Not Found") +
                    "\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: " + corpo.Length + "\r\nConnection: close\r\n\r\n");
                flusso.Write(testa, 0, testa.Length);
                flusso.Write(corpo, 0, corpo.Length);
            }
        }

        /// <summary>
        /// Builds the page for a request target, in origin form or in the absolute form that a
        /// proxy receives.
        /// </summary>
        static String Rispondi(String url, out int stato, out String detto)
        {
            stato = 200;
            if (url.StartsWith("http://"))
            {
                int barra = url.IndexOf('/', 7);
                url = barra < 0 ? "/" : url.Substring(barra);
            }
            String percorso = url.TrimStart('/');
            if (percorso.StartsWith("results?"))
            {
                String q = Parametro(percorso, "search_query");
                String[] parole = q.Split('+', ' ').Select(p => Uri.UnescapeDataString(p).ToLowerInvariant()).Where(p => p != "").ToArray();
                StringBuilder risultati = new StringBuilder();
                var trovati = catalogo
                    .Select(v => new { v, punti = parole.Count(Parole(v[2]).Contains) })
                    .Where(t => t.punti > 0).OrderByDescending(t => t.punti).ToList();
                detto = trovati.Count + " risultati";
                foreach (var t in trovati)
                {
                    String link = "<a href=\"/watch?v=" + t.v[0] + "\">";
                    risultati.Append("<div>" + link + "[" + t.v[0] + "]</a> " + link + WebUtility.HtmlEncode(t.v[2]) + "</a> " +
                        link + "guarda</a> <span class=\"runtime\">" + t.v[1] + "</span></div>\n");
                }
                return Html("Risultati per " + WebUtility.HtmlEncode(q), risultati.ToString());
            }
            if (percorso.StartsWith("watch?"))
            {
                String id = Parametro(percorso, "v");
                String[] video = catalogo.FirstOrDefault(v => v[0] == id);
                detto = "video " + id;
                if (video != null)
                    return Html(WebUtility.HtmlEncode(video[2]), "<p>Durata " + video[1] + "</p>");
                stato = 404;
                return Html("Video non trovato", "");
            }
            if (percorso == "")
            {
                detto = "pagina iniziale";
                return Html("VideoSite", "<form action=\"/results\"><input name=\"search_query\"></form>");
            }
            stato = 404;
            detto = "pagina sconosciuta";
            return Html("Pagina non trovata", "");
        }

        static String[] Parole(String titolo)
        {
            return titolo.ToLowerInvariant().Split(new[] { ' ', ',', ':', '.' }, StringSplitOptions.RemoveEmptyEntries);
        }

        static String Parametro(String percorso, String nome)
        {
            foreach (String coppia in percorso.Substring(percorso.IndexOf('?') + 1).Split('&'))
                if (coppia.StartsWith(nome + "="))
                    return coppia.Substring(nome.Length + 1);
            return "";
        }

        static String Html(String titolo, String corpo)
        {
            return "<html><head><title>" + titolo + "</title></head><body><h1>" + titolo + "</h1>\n" + corpo + "</body></html>";
        }
    }
}
