/*
 * These xUnit tests show a Form1 window, repeatedly render it with DrawToBitmap and check scene
 * regions by the colour most of their pixels share. Each test gets a new window from the
 * constructor, which also stores the client size and a daytime count of red pixels in the tree
 * region. Czekaj drives every check: it pumps window messages, renders a frame, tests a condition
 * and retries until the condition holds or the time limit passes. The region helpers read szer,
 * wys and rozm when they are called, so changing those fields moves every later region.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PadaSnieg.Tests
{
    // Scena czytana z DrawToBitmap; położenia liczone z ClientSize, bo Mono skaluje okno.
    // Płatek śniegu może zakryć każdy piksel, więc o obszarze decyduje kolor większości pikseli.
    public class Form1Tests : IDisposable
    {
        readonly Form1 okno = new Form1();
        int szer, wys, rozm, ySlonce, czerwoneDzien;

        public Form1Tests()
        {
            okno.Show();
            Application.DoEvents();
            szer = okno.ClientSize.Width;
            wys = okno.ClientSize.Height;
            rozm = wys / 7;
            ySlonce = wys / 7;
            // The first rendered frame is taken as it is. Its red count becomes the baseline that
            // the night and day tests compare against.
            czerwoneDzien = Czekaj(k => true, k => Ile(k, Choinka(), Color.Red));
        }

        public void Dispose()
        {
            okno.Close();
            okno.Dispose();
        }

        Rectangle Niebo() { return new Rectangle(szer / 20, wys / 10, szer / 5, wys / 5); }
        /// <summary>
        /// For example, with wys = 450: wys / 15 * 14 + 2 = 422, and the height is 450 - 420 - 4 =
        /// 26. This gives a strip along the bottom edge that skips two pixels at each end.
        /// </summary>
        Rectangle Ziemia() { return new Rectangle(szer * 2 / 5, wys / 15 * 14 + 2, szer / 5, wys - wys / 15 * 14 - 4); }
        Rectangle Slonce() { return new Rectangle((int)(szer * 0.75) + rozm / 3, ySlonce + rozm / 3, rozm / 3, rozm / 3); }
        Rectangle Sierp() { return new Rectangle((int)(szer * 0.75) + rozm / 16, ySlonce + rozm / 2 - rozm / 8, rozm / 8, rozm / 4); }
        Rectangle Choinka() { return new Rectangle(szer / 2, wys / 4, szer / 3, wys * 5 / 8); }

        static Color Przewaza(Bitmap k, Rectangle r)
        {
            // Colours are keyed by their ARGB value because Color equality also compares names, so
            // Color.White would not equal the same colour read back from a pixel.
            var ile = new Dictionary<int, int>();
            for (int x = r.Left; x < r.Right; x++)
                for (int y = r.Top; y < r.Bottom; y++)
                {
                    int c = k.GetPixel(x, y).ToArgb();
                    ile[c] = ile.TryGetValue(c, out int n) ? n + 1 : 1;
                }
            // An empty rectangle makes First throw. On a tie, the colour seen first wins, scanning
            // column by column from the top-left corner.
            return Color.FromArgb(ile.OrderByDescending(p => p.Value).First().Key);
        }

        static int Ile(Bitmap k, Rectangle r, Color kolor)
        {
            int n = 0;
            for (int x = r.Left; x < r.Right; x++)
                for (int y = r.Top; y < r.Bottom; y++)
                    if (k.GetPixel(x, y).ToArgb() == kolor.ToArgb()) n++;
            return n;
        }

        static bool Jest(Bitmap k, Rectangle r, Color kolor) { return Przewaza(k, r).ToArgb() == kolor.ToArgb(); }

        // rysuje klatki, obsługując komunikaty okna, aż warunek się spełni (albo minie limit czasu)
        T Czekaj<T>(Func<Bitmap, bool> warunek, Func<Bitmap, T> wynik, int limitMs = 20000)
        {
            var czas = Stopwatch.StartNew();
            while (true)
            {
                Application.DoEvents();
                using (var k = new Bitmap(szer, wys))
                {
                    okno.DrawToBitmap(k, new Rectangle(0, 0, szer, wys));
                    // The result is computed before the bitmap is disposed, so wynik must not keep
                    // k. An exception thrown inside warunek, such as a failed Assert, ends the
                    // wait at once instead of retrying.
                    if (warunek(k)) return wynik(k);
                }
                // The limit is checked only after a frame fails, so at least one frame is always
                // tested.
                if (czas.ElapsedMilliseconds > limitMs) throw new TimeoutException("scena nie doszła do oczekiwanego stanu");
                System.Threading.Thread.Sleep(10);
            }
        }

        void Czekaj(Func<Bitmap, bool> warunek) { Czekaj(warunek, k => true); }

        // kontekst jak w Application.Run, żeby koniec pracy bkgDzienNoc wracał do wątku okna, a nie do xunit
        void Kliknij(string nazwa)
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            ((Button)okno.Controls[nazwa]).PerformClick();
        }

        bool JestNoc(Bitmap k) { return Jest(k, Niebo(), Color.Black) && Jest(k, Sierp(), Color.White); }

        bool JestDzien(Bitmap k) { return Jest(k, Niebo(), Color.CornflowerBlue) && Jest(k, Slonce(), Color.Gold); }

        void Noc()
        {
            Kliknij("btnNoc");
            Czekaj(k => !Jest(k, Slonce(), Color.Gold)); // słońce zachodzi
            Czekaj(JestNoc);
        }

        [Fact]
        public void Start_ScenaDniaISniegPada()
        {
            Czekaj(k =>
            {
                Assert.True(JestDzien(k));
                Assert.True(Jest(k, Ziemia(), Color.White));
                // This checks the snowman: a square with side wys / 15, centred on x = szer / 3.
                Assert.True(Jest(k, new Rectangle(szer / 3 - wys / 30, wys / 8 * 6 + wys / 15, wys / 15, wys / 15), Color.White)); // bałwan
                Assert.True(Jest(k, new Rectangle(szer * 2 / 3 - 5, wys / 8 * 7 - wys / 27, 10, 10), Color.Green)); // choinka
                return true;
            });
            // The 40 sky samples run diagonally, 3 px right and 2 px down per step. Falling snow
            // is detected when any sample differs from the first frame.
            Func<Bitmap, int[]> probkiNieba = k => Enumerable.Range(0, 40).Select(i => k.GetPixel(Niebo().X + i * 3, Niebo().Y + i * 2).ToArgb()).ToArray();
            var pierwsza = Czekaj(k => true, probkiNieba);
            Czekaj(k => !probkiNieba(k).SequenceEqual(pierwsza));
        }

        [Fact]
        public void ZmianaRozmiaru_ZiemiaISlonceWedlugNowegoRozmiaru()
        {
            var stareSlonce = Slonce();
            var staraZiemia = Ziemia();
            okno.ClientSize = new Size(szer + 200, wys + 150);
            // The fields are updated after resizing so the helpers return the new regions. The
            // regions captured before the resize must now show sky.
            szer += 200; wys += 150; rozm = wys / 7;
            Czekaj(k => Jest(k, Ziemia(), Color.White) && Jest(k, Slonce(), Color.Gold)
                && Jest(k, staraZiemia, Color.CornflowerBlue) && Jest(k, stareSlonce, Color.CornflowerBlue));
        }

        [Fact]
        public void Noc_NieboCzarneKsiezycWschodziLancuchMiga()
        {
            Noc();
            Czekaj(k => Ile(k, Choinka(), Color.Blue) > 200);
            Czekaj(k => Ile(k, Choinka(), Color.Red) > czerwoneDzien + 200);
        }

        [Fact]
        public void Dzien_PoNocyWracaBlekitISlonceBezLancucha()
        {
            Noc();
            // kliknięcia przed końcem wschodu księżyca są ignorowane, więc klika, aż księżyc zejdzie poniżej swojego miejsca
            var podSierpem = Sierp();
            // This is the moon's region shifted down by rozm. White there means the moon has moved
            // below its place.
            podSierpem.Y += rozm;
            // The button is clicked on every poll until a click takes effect.
            Czekaj(k => { Kliknij("btnDzien"); return Jest(k, podSierpem, Color.White); });
            Czekaj(k => JestDzien(k) && Ile(k, Choinka(), Color.Blue) == 0 && Ile(k, Choinka(), Color.Red) < czerwoneDzien + 100);
        }

        [Fact]
        public void Przyciski_DzienWDzienNicNieZmieniaDrugaNocIgnorowana()
        {
            Kliknij("btnDzien");
            var czas = Stopwatch.StartNew();
            // Every frame for 1.5 s must show day. Any other frame fails the test immediately.
            Czekaj(k => { Assert.True(JestDzien(k)); return czas.ElapsedMilliseconds > 1500; });

            Kliknij("btnNoc");
            // The second click comes straight after the first, and the scene must still reach
            // night.
            Kliknij("btnNoc");
            Czekaj(JestNoc);
        }
    }
}
