/*
 * One test a job of the program: a round, the Pausa button and the Salta button.
 */
using System.Diagnostics;
using System.Threading;
using Xunit;

namespace ZeroRicerkeYoutube.Tests
{
    /// <summary>
    /// Starts the program against the local video site and checks three jobs: one round's query,
    /// saved template and opened video; Pausa holding the round until Avvio; Salta ending the
    /// worker and starting the next search at once.
    /// </summary>
    public class LavoriTest
    {
        [Fact]
        public void UnGiroCercaSalvaIlModelloEApreIlPrimoVideo()
        {
            using (Programma p = new Programma("cucina !%!1(3) ricetta !$!1(2)", 0))
            {
                p.AttendiRicerca("cucina+prima+ricetta+01", 10000);
                // Ordinal 1 is below its limit 3, so only it steps, to 2; the numeric counter
                // stays at 1.
                Assert.Equal("cucina !%!2(3) ricetta !$!1(2) \n0\n", p.Modello);
                Programma.Attendi(() => p.Indirizzo.Contains("watch"), 10000);
                Assert.Equal("http://it.youtube.com/watch?v=cuc101", p.Indirizzo);
            }
        }

        [Fact]
        public void PausaFermaLAttesaEAvvioLaRiprende()
        {
            // The query finds nothing: the round ends on about:blank after 3 s, then waits 4 s.
            using (Programma p = new Programma("zzz !$!1(1)", 0))
            {
                p.AttendiRicerca("zzz+1", 10000);
                p.Clicca("Pausa");
                Assert.NotNull(p.Pulsante("Avvio"));
                Assert.Equal(1, p.form.pausa);
                // Longer than a round's 3 s plus 4 s, so a round that was not paused would already
                // have moved on to zzz+2.
                Thread.Sleep(9000);
                Assert.Equal("about:blank", p.Indirizzo);
                Assert.Equal(Programma.Testata + "zzz+1 >", p.form.Text);
                p.Clicca("Avvio");
                Assert.NotNull(p.Pulsante("Pausa"));
                p.AttendiRicerca("zzz+2", 8000);
            }
        }

        [Fact]
        public void SaltaPassaSubitoAllaRicercaSeguente()
        {
            using (Programma p = new Programma("cucina !%!1(3) ricetta !$!1(2)", 0))
            {
                p.AttendiRicerca("cucina+prima+ricetta+01", 10000);
                // Taken before the click, so the join below waits on the skipped round's thread.
                Thread vecchio = p.Lavoratore;
                Stopwatch orologio = Stopwatch.StartNew();
                p.Clicca("Salta");
                Assert.True(vecchio.Join(2000), "the skipped worker goes on");
                p.AttendiRicerca("cucina+seconda+ricetta+01", 2500);
                Assert.True(orologio.ElapsedMilliseconds < 2500);
                // Two rounds have each stepped the ordinal, from 1 to 3.
                Assert.Equal("cucina !%!3(3) ricetta !$!1(2) \n0\n", p.Modello);
            }
        }
    }
}
