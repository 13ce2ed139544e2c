/*
 * Lets the tests drive the game and ranking forms from outside by reflection. Campo reads private
 * instance fields, Chama invokes private instance methods, and the other helpers build on these
 * two: they send keys straight to the key handler, plant fixed balls, read the ranking list and
 * load embedded images. Dialogos answers modal windows, which block the test thread inside their
 * own message loop. Its Windows Forms timer ticks inside that loop and hands each new modal form
 * to the next step, so it must exist before the call that opens the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ColorCols.Entidade;

namespace ColorCols.Tests
{
    /// <summary>
    /// Acesso aos membros privados dos forms e respostas aos dialogos modais abertos pelo jogo
    /// </summary>
    static class Apoio
    {
        /// <summary>
        /// Only non-public instance members match, so for a public or static name GetField or
        /// GetMethod returns null and the next call throws NullReferenceException.
        /// </summary>
        const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Campo<T>(object alvo, string nome)
        {
            return (T)alvo.GetType().GetField(nome, Privado).GetValue(alvo);
        }

        public static object Chama(object alvo, string nome, params object[] argumentos)
        {
            return alvo.GetType().GetMethod(nome, Privado).Invoke(alvo, argumentos);
        }

        public static frmGame NovoJogo()
        {
            frmGame jogo = new frmGame();
            jogo.Show();
            return jogo;
        }

        public static void Tecla(frmGame jogo, Keys tecla, int vezes = 1)
        {
            for (int i = 0; i < vezes; i++)
            {
                // The form itself is passed as sender and the message loop is skipped, so each
                // press is handled synchronously and in order.
                Chama(jogo, "frmGame_KeyDown", jogo, new KeyEventArgs(tecla));
            }
        }

        public static List<Peca> Peca(frmGame jogo)
        {
            // These are the falling piece's three balls, with index 0 at the top and 2 at the
            // bottom; a new piece starts at (4,0) to (4,2).
            return Campo<List<Peca>>(jogo, "pecaDados");
        }

        public static Peca[,] Tela(frmGame jogo)
        {
            return Campo<Peca[,]>(jogo, "tela");
        }

        /// <summary>
        /// Poe uma bola fixa na grade, com o seu controle no painel, como a fixacao de uma peca deixa
        /// </summary>
        public static void Bola(frmGame jogo, int x, int y, CorPeca cor)
        {
            // A grid cell is 21 pixels, so (2,14) lands at (42,294); the same per-cell name is
            // given to the Peca, which links the grid cell to its control in the panel.
            PictureBox bola = new PictureBox();
            bola.Name = "bolaTeste" + x + "_" + y;
            bola.Location = new Point(x * 21, y * 21);
            Campo<Panel>(jogo, "pnlJogo").Controls.Add(bola);
            Tela(jogo)[x, y] = new Peca(bola.Name, new Point(x, y), cor);
        }

        public static void Cores(frmGame jogo, CorPeca topo, CorPeca meio, CorPeca base_)
        {
            // Only the data colours change; the PictureBox images keep what the game drew, so they
            // need not match these colours.
            Peca(jogo)[0].CorDaPeca = topo;
            Peca(jogo)[1].CorDaPeca = meio;
            Peca(jogo)[2].CorDaPeca = base_;
        }

        public static int Bolas(frmGame jogo)
        {
            int bolas = 0;
            foreach (Control controle in Campo<Panel>(jogo, "pnlJogo").Controls)
            {
                if (controle is PictureBox) bolas++;
            }
            return bolas;
        }

        /// <summary>
        /// Linhas "nome pontos" da lista da janela de ranking
        /// </summary>
        public static List<string> Lista(Form ranking)
        {
            List<string> lista = new List<string>();
            foreach (ListViewItem item in Campo<ListView>(ranking, "lstRanking").Items)
            {
                lista.Add(item.Text + " " + item.SubItems[1].Text);
            }
            return lista;
        }

        public static string ArquivoRanking
        {
            // When the startup path ends in bin\Debug, that part is dropped, so the file sits
            // above bin; tests delete and reread this path.
            get { return Application.StartupPath.Replace("bin\\Debug", "") + "\\Ranking.xml"; }
        }

        public static Color Pixel(Image imagem)
        {
            return ((Bitmap)imagem).GetPixel(0, 0);
        }

        public static Image Recurso(string nome)
        {
            return (Image)typeof(frmGame).Assembly.GetType("ColorCols.Properties.Resources")
                .GetProperty(nome, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }
    }

    /// <summary>
    /// Responde, em ordem, aos dialogos modais que se abrem enquanto ativo; fecha a forca o que
    /// ficar aberto, para o teste nao travar, e marca Forcado
    /// </summary>
    class Dialogos : IDisposable
    {
        private readonly Timer timer = new Timer();
        /// <summary>
        /// Forms already handed to a step, in order, so the next step's index is the current count.
        /// </summary>
        private readonly List<Form> tratados = new List<Form>();
        private int esperas;
        public bool Forcado;

        public Dialogos(params Action<Form>[] passos)
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form aberto = null;
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal && !tratados.Contains(form)) aberto = form;
                }

                if (aberto != null && tratados.Count < passos.Length)
                {
                    tratados.Add(aberto);
                    passos[tratados.Count - 1](aberto);
                }
                else if (++esperas > 60)
                {
                    // This branch runs on every tick that hands out no step, including ticks after
                    // all steps are used. Past 60 of them, about three seconds at 50 ms, each
                    // handled form still visible is closed so that ShowDialog returns.
                    foreach (Form form in tratados)
                    {
                        if (form.Visible) { Forcado = true; form.Close(); }
                    }
                }
            };
            timer.Start();
        }

        public static Action<Form> Responde(DialogResult resposta, string texto = null)
        {
            return form =>
            {
                foreach (Control controle in form.Controls)
                {
                    if (texto != null && controle is TextBox) controle.Text = texto;
                }
                // Setting DialogResult on a modal form closes it and makes ShowDialog return that
                // value; only TextBoxes directly in form.Controls get the text, not ones nested in
                // panels.
                form.DialogResult = resposta;
            };
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
