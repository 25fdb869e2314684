using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PadaSnieg
{
    public partial class Form1 : Form
    {
        const double proporcje = 1.3; // skala pomniejszania balwana 3 kule
        const int szybkoscSniegu = 50; // w ms, co ile opada śnieg
        const int skalaSniezynek = 600; // rozmiar symulowanego ekranu dla płatków śniegu
        Random ran = new Random();
        Rectangle[] sniezynki;
        int ySlonce; // współrzędna y słońca/księżyca
        bool dzien = true; // czy jest dzień, czy noc
        bool miganie = true;
        Color kolorDzien = Color.CornflowerBlue;
        Color kolorNoc = Color.Black;
        Color kolorNiebo = Color.CornflowerBlue;

        public Form1()
        {
            InitializeComponent();

            //wyeliminowanie efektu migania
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            //zainicjuj elementy gry
            InicjujSnieg(500);
            InicjujSlonce();
        }

        private void Form1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Tlo(g);
            RysujBalwana(g);
            RysujChoinke(g);
            RysujSnieg(g);
        }

        private void InicjujSlonce()
        {
            // One disc size below the top, since sun and moon are Height / 7 across; 417 / 7 = 59.
            ySlonce = this.ClientRectangle.Height / 7;
        }

        // rysuje tło - niebo i ziemię
        private void Tlo(Graphics g)
        {
            int n = 15; //określa, jaki fragment ekranu oprócz nieba zajmuje pokrywa śniegu
            using (SolidBrush pedzelNiebo = new SolidBrush(kolorNiebo))
                g.FillRectangle(pedzelNiebo, 0, 0, ClientRectangle.Width, ClientRectangle.Height);

            // Integer division first: 417 / 15 = 27, times 14 is 378, so the ground is the lowest
            // 39 px.
            int wspY = this.ClientRectangle.Height / n;
            wspY = wspY * (n - 1);
            // Drawn between sky and ground so a sun that has sunk below the horizon is hidden by
            // the snow.
            SlonceKsiezyc(g);

            g.FillRectangle(Brushes.White, 0, wspY, ClientRectangle.Width, this.ClientRectangle.Height - wspY);

        }

        //rysuje balwana kulami na odpowiednich wysokościach
        private void RysujBalwana(Graphics g)
        {
            int szer = this.ClientRectangle.Width;
            int wys = this.ClientRectangle.Height;

            int a = wys / 5; //ogólny rozmiar balwana
            int wspY = wys / 8 * 6; //wysokość, na której znajdzie się balwan (a dokładniej najniższa jego kula)
            for (int i = 0; i < 3; i++)
            {
                int wspX = szer / 3 - a / 2; // żeby balwan znajdował się na środku okna, trzeba odjąć połowę jego szerokości
                Rectangle prosto = new Rectangle(wspX, wspY, a, a);
                g.FillEllipse(Brushes.White, prosto); // rysuje rozmiar kuli i ją wypełnia

                if (i == 1) // środkowa kula - balwan
                {
                    Pen grub = new Pen(Color.Black, a / 24); // przyrządy do rysowania twarzy i rąk balwana
                    g.DrawLine(grub, wspX + a / 8, wspY + a / 2, wspX - a / 6, wspY + a / 8); //lewa ręka linia 1
                    g.DrawLine(grub, wspX - a / 6, wspY + a / 8, wspX - a / 4, wspY - a / 8); //l.r. linia 2 
                    g.DrawLine(grub, wspX - a / 6, wspY + a / 8, wspX - a / 3, wspY + a / 8); //l.r. linia 3
                    g.DrawLine(grub, wspX + a, wspY + a / 2, wspX + a + a / 6, wspY + a / 8); //prawa ręka linia 1
                    g.DrawLine(grub, wspX + a + a / 6, wspY + a / 8, wspX + a + a / 10, wspY - a / 8); //prawa ręka linia 2
                    g.DrawLine(grub, wspX + a + a / 6, wspY + a / 8, wspX + a + a / 3, wspY - a / 10); //prawa ręka linia 3
                    grub.Dispose();
                }

                if (i == 2) // głowa balwana
                {
                    g.FillEllipse(Brushes.Black, wspX + a / 3, wspY + a / 3, a / 12, a / 12); // (na górze) oko lewe
                    g.FillEllipse(Brushes.Black, wspX + a / 3 * 2, wspY + a / 3, a / 12, a / 12); //oko prawe

                    Point[] punkty = { new Point(wspX + a / 2 + a / 16, wspY + a / 2), // tablica punktów
                                       new Point(wspX + a / 2 + a / 16, wspY + a / 2 + a / 8), // trzeba je tak wybrać, żeby trójkąt 
                                       new Point(wspX + a / 2 + a / 5, wspY + a / 2 + a / 8) }; // marchewki nie był "zeschnięty"

                    g.FillPolygon(Brushes.OrangeRed, punkty); // nos

                    Pen mniejGrub = new Pen(Color.Black, a / 20); //przyrządy do rysowania ust
                    float[] tab = { 1f, 1f };
                    mniejGrub.DashPattern = tab;
                    g.DrawArc(mniejGrub, wspX + a / 4 + a / 16, wspY + a / 2, a / 2, a / 3, 0, 180); // ustaw odpowiedniego uśmiechu
                    mniejGrub.Dispose();
                }
                // Each ball is 1.3 times smaller and raised by three quarters of its new size, so
                // it overlaps the one below: 83, then 63 raised 48 px, then 48 raised 36 px.
                a = (int)(a / proporcje);
                wspY -= a - a / 4; //kazda kolejna runda - mniejsze kule i nieco wyżej

            }

        }

        //Inicjuje tablicę struktur typu Rectangle, z czego każda określa położenie i rozmiar jednego płatka śniegu
        private void InicjujSnieg(int ileSniegu)
        {
            sniezynki = new Rectangle[ileSniegu];
            int x, y, skala; // wspX, wspY, rozmiar sniezynki - wszystko w skali 600x600

            for (int i = 0; i < ileSniegu; i++)
            {
                // Positions live in a 600 x 600 space and are scaled only when drawn, so flakes
                // fill the window after a resize; sizes stay 1 to 4 px.
                x = ran.Next(skalaSniezynek);
                y = ran.Next(skalaSniezynek);
                skala = ran.Next(4) + 1;
                sniezynki[i] = new Rectangle(x, y, skala, skala);
            }
        }

        //metoda rysuje śnieg
        private void RysujSnieg(Graphics g)
        {
            for (int i = 0; i < sniezynki.Length; i++)
            {
                // Double division, since Width / 600 in integers would be 1 or 0; a flake at Y 300
                // lands at 300 * 417 / 600 = 208.
                double x = (sniezynki[i].X * ((double)ClientRectangle.Width / skalaSniezynek));
                double y = (sniezynki[i].Y * ((double)ClientRectangle.Height / skalaSniezynek));
                g.FillEllipse(Brushes.White, (int)x, (int)y, sniezynki[i].Width, sniezynki[i].Height);
            }
        }

        //metoda rysuje choinkę 
        private void RysujChoinke(Graphics g)
        {
            int szer = this.ClientRectangle.Width;
            int wys = this.ClientRectangle.Height;

            int podst = szer / 4; //szerokość podstawy trójkąta na samym dole choinki
            int grub_pnia = podst / 24;
            int wspY = wys / 8 * 7; //wysokość, na której znajdzie się choinka (w tym cały pień)
            int wspX = szer / 3 * 2 - podst / 16;

            Pen grub = new Pen(Color.White, grub_pnia / 2); // przyrząd do rysowania świecących lampek
            float[] tablica = { 1f, 1f }; // w postaci cienkich kresek
            grub.DashPattern = tablica;

            //rysuje pień 
            g.FillRectangle(Brushes.SaddleBrown, wspX, wspY, podst / 8, wys / 16);

            for (int i = 0; i < 5; i++) //5 trójkąt
            {
                // Recomputed every pass because podst shrinks, keeping each triangle centred on
                // the same axis as the trunk.
                wspX = (szer / 3 * 2) - podst / 2;
                Point[] punkty = { new Point(wspX, wspY),
                                   new Point(wspX + podst / 2, (wspY - wys / 9)),
                                   new Point(wspX + podst, wspY)};

                g.FillPolygon(Brushes.Green, punkty);


                //lampki na przemian czerwone/żółte

                g.FillEllipse(Brushes.Red, (wspX - grub_pnia / 2) + (podst / 4), wspY - grub_pnia / 2, grub_pnia, grub_pnia);
                g.FillEllipse(Brushes.Yellow, (wspX + (podst / 4 * 3) - grub_pnia / 2), wspY - grub_pnia / 2, grub_pnia, grub_pnia);

                // kolor łańcucha lampek zmienia się na przemian czerwony/niebieski
                if (miganie) grub.Color = Color.Red;
                else grub.Color = Color.Blue;

                // łańcuch lampek rysowany jest tylko w nocy
                if (!dzien) g.DrawArc(grub, wspX - podst / 1.4f, wspY - wys / 8, podst * 1.4f, wys / 8, 0, 90);
                // Triangles are wys / 9 tall (46 px) and step up by 46 - 11 = 35 px, so each
                // overlaps the one below by 11 px.
                podst = (int)(podst / proporcje); //kazda kolejna runda - mniejsze trójkąty i nieco wyżej
                wspY -= wys / 9 - wys / 36;
            }
            grub.Dispose();

        }
        //metoda wrzuca odpowiedni rysunek w zależności od trybu
        private void SlonceKsiezyc(Graphics g)
        {
            if (dzien) RysujSlonce(g);
            else RysujKsiezyc(g);
        }

        //rysuje słońce
        private void RysujSlonce(Graphics g)
        {
            int rozm = ClientRectangle.Height / 7;
            int wspX = (int)(ClientRectangle.Width * 0.75);
            g.FillEllipse(Brushes.Gold, wspX, ySlonce, rozm, rozm);

            Pen promien = new Pen(Color.Gold, rozm / 10);
            g.DrawLine(promien, wspX + rozm / 2, ySlonce - rozm / 8, wspX + rozm / 2, (int)(ySlonce + 9f / 8f * rozm));
            g.DrawLine(promien, wspX - rozm / 8, ySlonce + rozm / 2, (int)(wspX + 9f / 8f * rozm), ySlonce + rozm / 2);
            g.DrawLine(promien, wspX + rozm / 16, ySlonce + rozm / 16, wspX + rozm - rozm / 16, ySlonce + rozm - rozm / 16);
            g.DrawLine(promien, wspX + rozm / 16, ySlonce - rozm / 16 + rozm, wspX + rozm - rozm / 16, ySlonce + rozm / 16);
            promien.Dispose();
        }

        //rysuje księżyc
        private void RysujKsiezyc(Graphics g)
        {
            int rozm = ClientRectangle.Height / 7;
            int wspX = (int)(ClientRectangle.Width * 0.75);
            g.FillEllipse(Brushes.White, wspX, ySlonce, rozm, rozm);
            // A larger circle in kolorNoc, shifted right and up, covers most of the disc and
            // leaves a crescent.
            using (SolidBrush pedzelNoc = new SolidBrush(kolorNoc))
                g.FillEllipse(pedzelNoc, wspX + rozm / 4, ySlonce - rozm / 4, (int)(rozm * 1.5), (int)(rozm * 1.5));
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Started in Load rather than the constructor because the snow loop calls Invoke,
            // which needs the window handle.
            bkgSnieg.RunWorkerAsync();
            bkgMiganie.RunWorkerAsync();
        }

        private void bkgSnieg_DoWork(object sender, DoWorkEventArgs e)
        {
            // No exit condition: the loop ends only when something throws, such as Invoke after
            // the form closes, and the exception is dropped.
            try
            {
                // This loop is the only source of repaints; sky, sun and light changes made by the
                // other workers appear on its next tick.
                while (true)
                {
                    for (int i = 0; i < sniezynki.Length; i++)
                    {
                        // przesunięcie płatka w dół o losową odległość
                        sniezynki[i].Y += ran.Next(2) + 1;
                        // Subtracting 600 rather than resetting to 0 keeps the overshoot of 1 or 2
                        // units.
                        if (sniezynki[i].Y > skalaSniezynek) //jeżeli śnieg spadnie za dół powraca na górę
                            sniezynki[i].Y -= skalaSniezynek;
                    }
                    System.Threading.Thread.Sleep(szybkoscSniegu);
                    this.Invoke((Action)(() => this.Refresh()));
                }
            }
            catch
            {

            }
        }

        //animacja zmiany z dnia na noc
        private void bkgDzienNoc_DoWork(object sender, DoWorkEventArgs e)
        {
            //słońce zacznie schodzić w dół
            for (int i = 0; i < 68; i++) //68, żeby słońce zakryło fragment ziemi - i tak nie będzie go widać, a animacji działa szybciej
            {
                // e.Argument must be a boxed int. With a 417 px client height it is 26, so each
                // step moves 26 / 4 = 6 px and 68 steps move 408 px.
                ySlonce += (int)e.Argument / 4;
                System.Threading.Thread.Sleep(5);
            }
            //krótka przerwa (dramaturgiczna ... )
            System.Threading.Thread.Sleep(300);

            //zabieg, żeby dzień przemieszał się z nocą
            if (dzien)
            {
                // Linear blend with t = i / 30; at i = 15 CornflowerBlue (100, 149, 237) gives
                // (50, 74, 118).
                for (int i = 0; i <= 30; i++)
                {
                    // wylicza procentowo jaki ułamek koloru będzie teraz - im bliżej dolny końca, tym więcej czarnego ma zawierać tło - licząc na RGB
                    int R = (int)(Color.Black.R * ((double)i / 30) + Color.CornflowerBlue.R * (1d - (double)i / 30));
                    int G = (int)(Color.Black.G * ((double)i / 30) + Color.CornflowerBlue.G * (1d - (double)i / 30));
                    int B = (int)(Color.Black.B * ((double)i / 30) + Color.CornflowerBlue.B * (1d - (double)i / 30));

                    kolorNiebo = Color.FromArgb(R, G, B);
                    System.Threading.Thread.Sleep(10);
                }
                // Flipped only after the fade, so the moon and the light chain appear once the sky
                // is dark.
                dzien = false;
            }
            else
            {
                for (int i = 0; i <= 30; i++)
                {
                    //tutaj jest analogicznie - im bliżej dolnego końca, tym bardziej zbliżony do błękitnego
                    int R = (int)(Color.CornflowerBlue.R * ((double)i / 30) + Color.Black.R * (1d - (double)i / 30));
                    int G = (int)(Color.CornflowerBlue.G * ((double)i / 30) + Color.Black.G * (1d - (double)i / 30));
                    int B = (int)(Color.CornflowerBlue.B * ((double)i / 30) + Color.Black.B * (1d - (double)i / 30));

                    kolorNiebo = Color.FromArgb(R, G, B);
                    System.Threading.Thread.Sleep(10);
                }
                dzien = true;
            }

            //zmiana obrazka słońca na ksiezyc i animacja, żeby znów się przemieścił

            for (int i = 0; i < 72; i++)
            {
                // Same step size: 72 steps lift it 432 px, and the loop below lowers it by 2 * 12
                // = 24 px, back where it started.
                ySlonce -= (int)e.Argument / 4;
                System.Threading.Thread.Sleep(5);
            }

            for (int i = 0; i < 2; i++) //na finał prawidłowego ułożenia obrazka, cofa się nieco w dół
            {
                ySlonce += (int)e.Argument / 4 * 2;
                System.Threading.Thread.Sleep(12);
            }
        }

        //akcja naciśnięcia przycisku noc - jeżeli wcześniej był dzień, a nie aktualnie nie jest uruchomiony proces zmiany
        //to zacznij zmianę (taką samą akcję ma przycisk dzien)
        private void btnNoc_Click(object sender, EventArgs e)
        {
            if (dzien)
            {
                // RunWorkerAsync throws on a running worker, so the IsBusy check makes clicks
                // during a transition do nothing.
                if (!bkgDzienNoc.IsBusy) bkgDzienNoc.RunWorkerAsync(ClientRectangle.Height / 16);
            }
        }

        private void bkgMiganie_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                miganie = !miganie; //co kilkaset ms lampki choinki zmieniają kolor
                System.Threading.Thread.Sleep(750);
            }
        }

        private void btnDzien_Click(object sender, EventArgs e)
        {
            if (!dzien)
            {
                if (!bkgDzienNoc.IsBusy) bkgDzienNoc.RunWorkerAsync(ClientRectangle.Height / 16);
            }
        }
    }
}
