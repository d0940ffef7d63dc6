/*
 * The rules that the rounds rest on: how a template's counters become the query and the next
 * template, and how the first result is read from a results page.
 */
using System.Reflection;
using Xunit;

namespace ZeroRicerkeYoutube.Tests
{
    public class RegoleTest
    {
        [Theory]
        // Ordinal counters: words when the second line is 0, digits when it is 1; back to 1 at the limit.
        [InlineData("a !%!2(3)x", 0, "a+secondax", "a !%!3(3)x ")]
        [InlineData("a !%!2(3)x", 1, "a+2x", "a !%!3(3)x ")]
        [InlineData("a !%!3(3)", 0, "a+terza", "a !%!1(3) ")]
        // Numeric counters step only in a round where an ordinal is at its limit, every round when there is none.
        [InlineData("a !%!2(3) !$!5(2)", 0, "a+seconda+05", "a !%!3(3) !$!5(2) ")]
        [InlineData("a !%!3(3) !$!5(2)", 0, "a+terza+05", "a !%!1(3) !$!6(2) ")]
        [InlineData("a !$!7(3)", 0, "a+007", "a !$!8(3) ")]
        [InlineData("a !$!0(2)", 0, "a+00", "a !$!1(2) ")]
        // A marker inside a token follows its prefix with no "+", the ordinal as digits.
        [InlineData("a pre!%!2(3)x", 0, "a+pre2x", "a pre!%!3(3)x ")]
        [InlineData("a n!$!7(3)", 0, "a+n007", "a n!$!8(3) ")]
        [InlineData("a n!$!0(3)", 0, "a+n000", "a n!$!1(3) ")]
        public void IContatoriDelModelloDiventanoLaRicercaEIlModelloSeguente(string modello, int segno, string ricerca, string seguente)
        {
            using (Programma p = new Programma(modello, segno))
            {
                p.AttendiRicerca(ricerca, 10000);
                Assert.Equal(seguente + "\n" + segno + "\n", p.Modello);
            }
        }

        static string PrimoVideo(string pagina, out int durata)
        {
            object[] argomenti = { 1, pagina, 0 };
            string url = (string)typeof(ThreadRic).GetMethod("trovastringaricercavideo", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new ThreadRic(null), argomenti);
            durata = (int)argomenti[2];
            return url;
        }

        static string Risultato(string id, string durata)
        {
            string link = "<a href=\"/watch?v=" + id + "\">";
            return "<div>" + link + "x</a> " + link + "titolo</a> " + link + "y</a> <span class=\"runtime\">" + durata + "</span></div>";
        }

        [Fact]
        public void IlPrimoRisultatoDaLinkEDurata()
        {
            int durata;
            Assert.Equal("http://it.youtube.com/watch?v=aaa", PrimoVideo("<html><body>" + Risultato("aaa", "3:25") + Risultato("bbb", "0:04") + "</body></html>", out durata));
            Assert.Equal(205000, durata);
            // A label with hours counts them.
            Assert.Equal("http://it.youtube.com/watch?v=ccc", PrimoVideo("<html><body>" + Risultato("ccc", "1:02:03") + "</body></html>", out durata));
            Assert.Equal(3723000, durata);
            // A search that finds nothing.
            Assert.Equal("", PrimoVideo("<html><body><h1>Risultati</h1></body></html>", out durata));
            Assert.Equal(0, durata);
        }
    }
}
