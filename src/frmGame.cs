/*
 * Runs a falling-colour matching game on a WinForms panel: a vertical piece of three balls drops
 * through a 12-column by 15-row grid, and lines of three or more balls of one colour are cleared.
 * Each timer tick and each arrow or space key goes through MovimentaPeca, which changes the grid
 * positions in pecaDados and then moves the matching PictureBoxes in peca to those positions times
 * 21 pixels. When the bottom ball is blocked, FixaPeca copies the three balls into the tela
 * matrix, and ExplodePecas removes runs, lets the rest fall and scans again. The removed count
 * goes to PontuaJogador, which picks the level and the timer interval, and the preview piece is
 * promoted while a new preview is built. JogoAndamento and the timer's Enabled flag together hold
 * the running, paused, level-up and game-over states.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ColorCols.Entidade;
using System.Media;
using Microsoft.VisualBasic;
using ColorCols.Processo;
using System.Threading;

namespace ColorCols
{
    public partial class frmGame : Form
    {
        #region [Constants]
        /// <summary>
        /// Grid width in cells and the first index of tela. With 21-pixel cells the grid spans 252
        /// pixels, which fits inside the 256-pixel-wide game panel.
        /// </summary>
        private static int qtdColunas = 12;
        /// <summary>
        /// Grid height in cells and the second index of tela. Row 0 is the top, where new pieces
        /// appear, and 15 rows of 21 pixels take 315 of the panel's 320 pixels.
        /// </summary>
        private static int qtdLinhas = 15;
        /// <summary>
        /// Timer interval in milliseconds from the start of a game until the first piece lands.
        /// After that PontuaJogador takes the interval from the level table, which is 1500 ms for
        /// level 1.
        /// </summary>
        private int incrementoTimer = 2000;
        /// <summary>
        /// Side of one cell in pixels. Grid coordinates times this value give control locations,
        /// and spawn pixel locations divided by it give grid coordinates.
        /// </summary>
        private int incremento = 21;
        /// <summary>
        /// Pixel X at which new balls are created. 84 / 21 = 4, so every new piece starts in column
        /// 4.
        /// </summary>
        private int posicaoInicialX = 84;
        /// <summary>
        /// Written to lblNivel only by InicializaJogo and never changed here, so each game shows 1
        /// until a piece lands and the level table's text takes over.
        /// </summary>
        private int nivelJogo = 1;
        /// <summary>
        /// Win32 message number that moverForm sends to the form's own window handle.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// System command value sent with WM_SYSCOMMAND by moverForm to start dragging the window.
        /// </summary>
        private const int MOUSE_MOVE = 0xF012;
        #endregion

        #region [Variables]
        /// <summary>
        /// Imported from user32 so moverForm can release the mouse capture that the pressed control
        /// holds before Windows takes over the drag.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.DLL", EntryPoint = "ReleaseCapture")]
        private static extern void ReleaseCapture();

        /// <summary>
        /// Imported from user32; moverForm uses it to send the move command to the form's own
        /// window.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.DLL", EntryPoint = "SendMessage")]
        private static extern void SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Only a counter that gives each ball control a distinct name. Controls.Find looks balls
        /// up by this name, so names must not repeat; a restart keeps counting, since the new
        /// game starts with the old preview.
        /// </summary>
        private int qtdPecas = 0; //apenas para controle do nome do control
        /// <summary>
        /// Gate for piece movement: ticks and arrow or space keys act only while it is true. It is
        /// cleared on pause, on game over and during the level-up slide, even though the timer may
        /// still be running then.
        /// </summary>
        private bool JogoAndamento = false;
        /// <summary>
        /// Running score. PontuaJogador adds to it and picks the level from it; ExplodePecas has a
        /// local variable of the same name that does not change this field.
        /// </summary>
        private int pontuacao = 0;
        /// <summary>
        /// Grid data of the falling piece: three entries in top-to-bottom order, where index 2 is
        /// the bottom ball used for landing checks. Index i always matches peca[i].
        /// </summary>
        private List<ColorCols.Entidade.Peca> pecaDados;
        /// <summary>
        /// Data of the preview piece. It is built together with proximaPeca and becomes pecaDados
        /// when ObtemNovaPeca promotes it.
        /// </summary>
        private List<ColorCols.Entidade.Peca> proximaPecaDados;
        /// <summary>
        /// Matrix of fixed balls indexed [column, row]; a null cell is empty. The falling piece is
        /// written here only by FixaPeca, so collision and match checks see settled balls only.
        /// </summary>
        private Peca[,] tela = new Peca[qtdColunas, qtdLinhas];
        /// <summary>
        /// PictureBoxes of the falling piece, in the same order as pecaDados. They stay on pnlJogo
        /// after landing until an explosion or a restart removes them.
        /// </summary>
        private List<PictureBox> peca;
        /// <summary>
        /// PictureBoxes of the preview piece. They are created off the panel and added only when
        /// the piece becomes the current one.
        /// </summary>
        private List<PictureBox> proximaPeca;
        /// <summary>
        /// Number of pair-counting rolls needed before a piece with two equal colours is produced.
        /// It starts at 0, so the first piece of the program is a pair, and it is redrawn as 1 to 5
        /// each time a pair is made.
        /// </summary>
        private int roundDuas;
        /// <summary>
        /// Same threshold for pieces of three equal colours. It also starts at 0, so the first
        /// piece that is not a pair has three equal colours.
        /// </summary>
        private int roundTres;
        /// <summary>
        /// Value of the 1-to-5 master roll in ObtemIdImageRandomica that counts toward a pair
        /// piece.
        /// </summary>
        private int numRoundDuas = 5;
        /// <summary>
        /// Value of the master roll that counts toward a three-of-a-kind piece. Rolls of any other
        /// value count toward neither counter.
        /// </summary>
        private int numRoundTres = 4;
        /// <summary>
        /// Pair-counting rolls since the last pair piece, compared against roundDuas.
        /// </summary>
        private int roundDuasRodado = 0;
        /// <summary>
        /// Triple-counting rolls since the last three-of-a-kind piece, compared against roundTres.
        /// </summary>
        private int roundTresRodado = 0;
        /// <summary>
        /// Level table rebuilt by IniciaLevels at each start. It is kept in ascending score order,
        /// which the Find in PontuaJogador depends on.
        /// </summary>
        private List<Level> levels;
        /// <summary>
        /// Level last applied. It is null at start and after a restart, so the first scoring of a
        /// game records the level without the level-up animation.
        /// </summary>
        private Level levelAtual;
        /// <summary>
        /// Sound toggle flipped by the speaker icon. Every sound in the form is played only while
        /// it is true.
        /// </summary>
        private bool playSound = true;
        #endregion

        #region [Enums]
        private enum TipoPontuacao
        {
            Baixa = 5,
            ExplosaoSimples = 10,
            ExplosaoGrande = 30,
            ExplosaoMega = 50,
            SuperExplosao = 100,
            Combo = 500
        }

        /// <summary>
        /// Direction of the neighbour cell that ValidaPosicaPeca examines: below, to the right or
        /// to the left.
        /// </summary>
        private enum TipoPosicao
        {
            Inferior = 0,
            Direita = 1,
            Esquerda = 2
        }
        #endregion

        #region [Class]
        /// <summary>
        /// One row of the level table: the highest score that still belongs to the level, the timer
        /// interval in milliseconds while it applies, and the text shown in lblNivel.
        /// </summary>
        private class Level
        {
            private int pontos;
            private int intervalo;
            private string nivelDesc;

            public Level(int pontos, int intervalo, string nivelDesc)
            {
                this.pontos = pontos;
                this.intervalo = intervalo;
                this.nivelDesc = nivelDesc;
            }

            /// <summary>
            /// Inclusive upper score bound. PontuaJogador picks the first level whose Pontos is at
            /// least the score.
            /// </summary>
            public int Pontos
            {
                get { return pontos; }
                set { pontos = value; }
            }

            /// <summary>
            /// Timer interval in milliseconds. PontuaJogador also uses it to detect a level change,
            /// since every level in the table has a different interval.
            /// </summary>
            public int Intervalo
            {
                get { return intervalo; }
                set { intervalo = value; }
            }

            /// <summary>
            /// Text written to lblNivel and to the level-up banner.
            /// </summary>
            public string NivelDesc
            {
                get { return nivelDesc; }
                set { nivelDesc = value; }
            }

        }
        #endregion

        #region [Events]
        public frmGame()
        {
            InitializeComponent();
        }

        private void frmGame_Load(object sender, EventArgs e)
        {
            // No preview exists yet, so this first call builds two pieces: one goes on the panel
            // and one becomes the preview.
            this.ObtemNovaPeca();
            InicializaJogo();
        }
        #endregion

        #region [Initialize]
        /// <summary>
        /// Inicializa as configuracoes do jogo
        /// </summary>
        private void InicializaJogo()
        {
            // Resets the overlay text, which pause replaces with "PAUSA"; the P key handler
            // compares against that text.
            this.lblGameOver.Visible = false;
            this.lblGameOver.Text = "GAME\r\nOVER";
            // Resets the interval because a level from the previous game may have shortened it.
            incrementoTimer = 2000;
            tmJogo.Interval = incrementoTimer;
            tmJogo.Start();
            // Movement is allowed again after a pause, a game over or a restart.
            this.JogoAndamento = true;
            pontuacao = 0;
            lblPontos.Text = pontuacao.ToString();
            lblNivel.Text = nivelJogo.ToString();
            // Must run before the first piece lands, because PontuaJogador searches this list.
            IniciaLevels();
        }

        /// <summary>
        /// Reinicializa o jogo
        /// </summary>
        private void ReInicializaJogo()
        {
            // Removes every ball control, both fixed balls and the falling piece, and leaves the
            // designer labels in place. Removing a control shifts the ones after it down one
            // index, so the scan restarts near the start after each removal.
            for (int i = 0; i < pnlJogo.Controls.Count; i++)
            {
                if (pnlJogo.Controls[i] is PictureBox)
                {
                    pnlJogo.Controls.Remove(pnlJogo.Controls[i]);
                    i = 0; 
                }
            }

            // Clears the matrix so collision and match checks start from an empty board.
            for(int x = 0; x < qtdColunas; x++)
            {
                for (int y = 0; y < qtdLinhas; y++)
                {
                    tela[x, y] = null;
                }
            }

            // Set to null so the first scoring of the new game does not play the level-up
            // animation.
            levelAtual = null;

            // The preview of the ended game becomes the first piece of the new one, and a fresh
            // preview is drawn. This runs before InicializaJogo restarts the timer.
            ObtemNovaPeca();
            InicializaJogo();
        }

        /// <summary>
        /// Inicializa a lista de niveis 
        /// </summary>
        private void IniciaLevels()
        {
            // Ten levels with rising score bounds and falling intervals. For example, a score of
            // 250 matches (300, 800, "3"); above 1000 no level matches, and the level-10 settings
            // stay in effect.
            levels = new List<Level>();
            levels.Add(new Level(100, 1500, "1"));
            levels.Add(new Level(200, 1000, "2"));
            levels.Add(new Level(300, 800, "3"));
            levels.Add(new Level(400, 700, "4"));
            levels.Add(new Level(500, 600, "5"));
            levels.Add(new Level(600, 500, "6"));
            levels.Add(new Level(700, 400, "7"));
            levels.Add(new Level(800, 300, "8"));
            levels.Add(new Level(900, 200, "9"));
            levels.Add(new Level(1000, 100, "10"));
        }
        #endregion

        #region [Move Form]
        /// <summary>
        /// Lets the borderless form be dragged by any surface that calls this while the left button
        /// is held.
        /// </summary>
        private void moverForm()
        {

            // The capture is released first; otherwise the control that received the button press
            // keeps the mouse, and the move command has no drag to follow.
            frmGame.ReleaseCapture();
            frmGame.SendMessage(this.Handle, WM_SYSCOMMAND, MOUSE_MOVE, 0);

        }

        /// <summary>
        /// The form background, the game panel and the overlay label each get their own mouse
        /// events, so each one has a handler that starts the same drag.
        /// </summary>
        private void frmGame_MouseMove(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Left)
            {
                this.moverForm();
            }

        }

        private void pnlJogo_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.moverForm();
            }
        }

        private void lblGameOver_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.moverForm();
            }
        }

        #endregion

        #region [Menu]

        /// <summary>
        /// Shared by the restart label and the restart icon.
        /// </summary>
        private void itemMenuReiniciar_Click(object sender, EventArgs e)
        {
            this.ReInicializaJogo();
        }

        private void itemMenuRanking_Click(object sender, EventArgs e)
        {
            // Stopping the timer keeps the piece from falling while the modal ranking window is
            // open. It runs again only if it was running, so a pause or a game over stays.
            bool timerAtivo = this.tmJogo.Enabled;
            this.tmJogo.Stop();

            frmRanking rank = new frmRanking();
            rank.ShowDialog(this);
            rank.Dispose();

            this.tmJogo.Enabled = timerAtivo;
        }
        #endregion

        #region [Event Teclado]
        private void frmGame_KeyDown(object sender, KeyEventArgs e)
        {
            this.ExecucaoTeclado(e.KeyCode);
        }
        #endregion

        private void btnFechar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja realmente fechar o Jogo?", "Questão", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.Dispose();
            }
        }


        /// <summary>
        /// The timer can fire during the level-up slide because that loop pumps messages with
        /// DoEvents. The flag keeps the piece from moving while the slide runs.
        /// </summary>
        private void tmJogo_Tick(object sender, EventArgs e)
        {
            if (JogoAndamento)
            {
                LoopExecucao();
            }
        }

        private void pbSound_Click(object sender, EventArgs e)
        {
            this.DefinePlaySound();
        }

        /// <summary>
        /// Inicializa nova peca no jogo
        /// </summary>
        private void ObtemNovaPeca()
        {
            // On the first call there is no preview, so one is generated to serve as the current
            // piece and another is generated below as the preview.
            if (proximaPeca != null)
            {
                this.peca = this.proximaPeca;
                this.pecaDados = this.proximaPecaDados;
            }
            else
            {
                this.GeraProximaPeca();
                this.peca = this.proximaPeca;
                this.pecaDados = this.proximaPecaDados;
            }

            // The new preview is generated only after promoting, because GeraProximaPeca replaces
            // proximaPeca and proximaPecaDados.
            this.GeraProximaPeca();
            // Only the current piece is on the panel; the preview is shown through the images of
            // the three preview labels.
            this.pnlJogo.Controls.Add(this.peca[0]);
            this.pnlJogo.Controls.Add(this.peca[1]);
            this.pnlJogo.Controls.Add(this.peca[2]);
        }

        /// <summary>
        /// Gera a peca que sera utilizada como a  proxima peca
        /// </summary>
        private void GeraProximaPeca()
        {
            // New lists are created so that the piece just promoted keeps its own lists.
            this.proximaPeca = new List<PictureBox>();
            this.proximaPecaDados = new List<Peca>();
            // Three colour ids in top-to-bottom order; all three parts of the piece use this list.
            List<int> idImagem = this.ObtemIdImageRandomica();
            PictureBox peca0 = this.ObtemItemPeca(0, idImagem[0]);
            this.proximaPeca.Add(peca0);
            // The grid position comes from the spawn pixels: (84/21, 0/21) = (4, 0) for the top
            // ball, then (4, 1) and (4, 2). The colour is taken from the same id as the image, so
            // the drawn colour and the matched colour agree.
            this.proximaPecaDados.Add(new Peca(peca0.Name, new Point(peca0.Location.X / incremento, peca0.Location.Y / incremento), ObtemImagemDados(idImagem[0])));
            this.lblPrxPeca1.Image = peca0.BackgroundImage;

            PictureBox peca1 = this.ObtemItemPeca(1, idImagem[1]);
            this.proximaPeca.Add(peca1);
            this.proximaPecaDados.Add(new Peca(peca1.Name, new Point(peca1.Location.X / incremento, peca1.Location.Y / incremento), ObtemImagemDados(idImagem[1])));
            this.lblPrxPeca2.Image = peca1.BackgroundImage;
                    
            PictureBox peca2 = this.ObtemItemPeca(2, idImagem[2]);
            this.proximaPeca.Add(peca2);
            this.proximaPecaDados.Add(new Peca(peca2.Name, new Point(peca2.Location.X / incremento, peca2.Location.Y / incremento), ObtemImagemDados(idImagem[2])));
            this.lblPrxPeca3.Image = peca2.BackgroundImage;
        }

        /// <summary>
        /// Obtem item de peca
        /// </summary>
        /// <param name="idPeca"></param>
        /// <param name="idImagem"></param>
        /// <returns></returns>
        private PictureBox ObtemItemPeca(int idPeca, int idImagem)
        {
            PictureBox itemPeca = new PictureBox();

            itemPeca.BackColor = System.Drawing.Color.Transparent;
            itemPeca.BackgroundImage = this.ObtemImagemRandomica(idImagem);
            itemPeca.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            // The top ball is at y 0 and the next two at 21 and 42 pixels, which stacks the piece
            // vertically in column 4.
            itemPeca.Location = new Point(this.posicaoInicialX, incremento * idPeca);
            itemPeca.Name = "lblObjetoPecaJogo" + qtdPecas.ToString();
            qtdPecas++;
            itemPeca.Size = new Size(incremento, incremento);

            return itemPeca;
        }

        /// <summary>
        /// Obtem ids imagens randomicas
        /// </summary>
        /// <returns></returns>
        private List<int> ObtemIdImageRandomica()
        {
            // Returns three colour ids, top to bottom, following one of three patterns: two equal
            // and one different, three equal, or three different.
            List<int> imagensId = new List<int>();
            int randomicId = 0;

            Random rnd = new Random();
            // Random.Next excludes its upper bound, so this roll and every colour roll below
            // return 1 to 5.
            int ramdomMaster = rnd.Next(1, 6);

            // A roll equal to numRoundDuas (5) counts toward a pair piece, and a roll equal to
            // numRoundTres (4) counts toward a triple; each has a 1-in-5 chance per piece.
            if (ramdomMaster == numRoundDuas)
            {
                roundDuasRodado++;
            }
            else if (ramdomMaster == numRoundTres)
            {
                roundTresRodado++;
            }

            // The pair branch wins when both counters are due. Example: roundDuas is 2,
            // roundDuasRodado is 1 and the roll is 5, so the counter reaches 2 and this piece gets
            // [a, a, b].
            if (roundDuasRodado >= roundDuas)
            {
                randomicId = rnd.Next(1, 6);
                int secondRandomicId = rnd.Next(1, 6);

                // Rerolls until the third colour differs, so a pair piece never becomes three of a
                // kind.
                while (randomicId == secondRandomicId)
                {
                    secondRandomicId = rnd.Next(1, 6);
                }

                // Resets the counter and draws a new threshold from 1 to 5 for the next pair
                // piece.
                roundDuasRodado = 0;
                roundDuas = rnd.Next(1, 6);

                imagensId.Add(randomicId);
                imagensId.Add(randomicId);
                imagensId.Add(secondRandomicId);
            }
            else if (roundTresRodado >= roundTres)
            {
                // Resets the counter and draws a new threshold from 1 to 5 before building a piece
                // of one colour.
                roundTresRodado = 0;
                roundTres = rnd.Next(1, 6);

                randomicId = rnd.Next(1, 6);

                imagensId.Add(randomicId);
                imagensId.Add(randomicId);
                imagensId.Add(randomicId);
            }
            else
            {
                // Default piece of three different colours; each reroll loop rejects ids already
                // taken. With five colours available, both loops can always find a free colour.
                randomicId = rnd.Next(1, 6);
                
                int randomicId2 = rnd.Next(1, 6);

                while (randomicId2 == randomicId)
                {
                    randomicId2 = rnd.Next(1, 6);
                }

                int randomicId3 = rnd.Next(1, 6);

                while (randomicId3 == randomicId2 || randomicId3 == randomicId)
                {
                    randomicId3 = rnd.Next(1, 6);
                }

                imagensId.Add(randomicId);
                imagensId.Add(randomicId2);
                imagensId.Add(randomicId3);
            }

            return imagensId;
        }

        /// <summary>
        /// Obtem a imagem randomica
        /// </summary>
        /// <returns></returns>
        private Image ObtemImagemRandomica(int idImagem)
        {
            // Defaults to yellow, so any id outside 1 to 6 still yields an image.
            Image imagemObjeto = global::ColorCols.Properties.Resources.BolaAmarela;
            // The id-to-colour order here must match ObtemImagemDados; otherwise a ball would look
            // like one colour and be matched as another.
            switch (idImagem)
	        {
                case 1:
                    imagemObjeto = global::ColorCols.Properties.Resources.BolaAmarela;
                    break;
                case 2:
                    imagemObjeto = global::ColorCols.Properties.Resources.BolaAzul;
                    break;
                case 3:
                    imagemObjeto = global::ColorCols.Properties.Resources.BolaLaranja;
                    break;
                case 4:
                    imagemObjeto = global::ColorCols.Properties.Resources.BolaRoxa;
                    break;
                case 5:
                    imagemObjeto = global::ColorCols.Properties.Resources.BolaVerde;
                    break;
                case 6:
                    imagemObjeto = global::ColorCols.Properties.Resources.BolaVermelha;
                    break;
		        default:
                    break;
	        }
            return imagemObjeto;
        }

        /// <summary>
        /// Obtem a imagem dos dados
        /// </summary>
        /// <param name="idImagem"></param>
        /// <returns></returns>
        private CorPeca ObtemImagemDados(int idImagem)
        {
            // Uses the same id order as ObtemImagemRandomica, and its default Amarela matches that
            // method's default yellow image.
            CorPeca corPeca = CorPeca.Amarela;
            switch (idImagem)
            {
                case 1:
                    corPeca = CorPeca.Amarela;
                    break;
                case 2:
                    corPeca = CorPeca.Azul;
                    break;
                case 3:
                    corPeca = CorPeca.Laranja;
                    break;
                case 4:
                    corPeca = CorPeca.Roxa;
                    break;
                case 5:
                    corPeca = CorPeca.Verde;
                    break;
                case 6:
                    corPeca = CorPeca.Vermelha;
                    break;
                default:
                    break;
            }
            return corPeca;
        }

        /// <summary>
        /// Pontua jogador
        /// </summary>
        /// <param name="pontos"></param>
        private void PontuaJogador(int pontos)
        {
            // Called after every landing, also with 0 points, so the level and interval are
            // re-evaluated each time.
            pontuacao += pontos;
            lblPontos.Text = pontuacao.ToString();
            
            // Picks the first level whose bound is at least the score. Example: a score of 100 is
            // still level 1 because the bound is inclusive, and a score of 101 is level 2.
            Level level = levels.Find(search => pontuacao <= search.Pontos);

            if (level != null)
            {
                lblNivel.Text = level.NivelDesc;
                // Applies the level's interval on every call, so the fall speed always follows the
                // current level.
                tmJogo.Interval = level.Intervalo;

                if (levelAtual == null)
                {
                    // The first scoring of a game only records the level.
                    levelAtual = level;
                }
                else if (levelAtual.Intervalo != level.Intervalo)
                {
                    // A different interval means a new level, so the banner plays before
                    // levelAtual is updated. The score only grows, so levels only go up.
                    this.PassaLevelAnimacao(level.NivelDesc);
                    levelAtual = level;
                }
            }
        }

        /// <summary>
        /// Chama animacao de passa de nivel
        /// </summary>
        /// <param name="idLevel"></param>
        private void PassaLevelAnimacao(string idLevel)
        {
            // The flag is cleared first so the ticks and arrow keys that DoEvents lets through
            // during the slide are ignored.
            JogoAndamento = false;

            // The banner starts near the panel's right edge at x 244; the loop then slides it left
            // to x 6.
            lbProximoNivel.Location = new Point(244, lbProximoNivel.Location.Y);
            lbProximoNivel.Text = "Nível - " + idLevel;
            lbProximoNivel.Visible = true;

            if (playSound)
            {
                SoundPlayer som = new SoundPlayer(global::ColorCols.Properties.Resources.university);
                som.Play();
                som.Dispose();
                som = null;
            }

            // 239 steps of 5 ms each, about 1.2 seconds plus painting time. DoEvents repaints each
            // step and keeps handling input, including the P key.
            for (int i = 244; i >= 6; i--)
            {
                lbProximoNivel.Location = new Point(i, lbProximoNivel.Location.Y);
                Application.DoEvents();
                Thread.Sleep(5);
            }

            // Holds the banner at its final position for half a second before hiding it; the UI
            // thread is blocked for that time.
            Thread.Sleep(500);
            lbProximoNivel.Visible = false;
            // A pause pressed during the slide stopped the timer, and the game stays paused.
            JogoAndamento = tmJogo.Enabled;
        }

        /// <summary>
        /// Chamada de execucao do loop
        /// </summary>
        private void LoopExecucao()
        {
            // A timer tick has the same effect as pressing Down: the piece drops one row or lands.
            this.MovimentaPeca(Keys.Down);
        }

        #region [Teclado]
        /// <summary>
        /// Verifica as execucoes por teclado
        /// </summary>
        /// <param name="e"></param>
        private void ExecucaoTeclado(Keys tecla)
        {
            // Arrow keys and space need a running game; P is handled in any state.
            switch (tecla)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Space:
                    #region [Left Right Up Down Space]
                    if (this.JogoAndamento)
                    {
                        // Left and Right shift the piece, Up rotates its colours, Down drops it
                        // one row and Space drops it all the way.
                        this.MovimentaPeca(tecla);
                    }
                    #endregion
                    break;
                default:
                    #region [Default]
                    if (tecla == Keys.P)
                    {
                        // The timer's Enabled flag is the pause state, so the same key both pauses
                        // and resumes. After game over the timer is stopped too, but the label keeps
                        // the game-over text, so the key does not resume.
                        if (this.tmJogo.Enabled)
                        {
                            this.tmJogo.Stop();
                            this.JogoAndamento = false;
                            this.lblGameOver.Text = "PAUSA";
                            this.lblGameOver.Visible = true;

                            if (playSound)
                            {
                                SoundPlayer som = new SoundPlayer(global::ColorCols.Properties.Resources.utopiacr);
                                som.Play();
                                som.Dispose();
                                som = null;
                            }
                        }
                        else if (this.lblGameOver.Text == "PAUSA")
                        {
                            this.tmJogo.Start();
                            // Keys stay blocked while the level-up slide runs; its end sets the flag.
                            this.JogoAndamento = !this.lbProximoNivel.Visible;
                            this.lblGameOver.Text = "GAME\r\nOVER";
                            this.lblGameOver.Visible = false;
                        }
                    }
                    #endregion
                    break;
            }
        }
        #endregion

        #region [Movimentos]

        /// <summary>
        /// Movimenta a peca no jogo
        /// </summary>
        /// <param name="tecla"></param>
        private void MovimentaPeca(Keys tecla)
        {
            if (tecla == Keys.Left)
            {
                this.MoveEsquerda();
            }
            else if (tecla == Keys.Right)
            {
                this.MoveDireita();
            }
            else if (tecla == Keys.Up)
            {
                this.Rotaciona();
            }
            else if (tecla == Keys.Down)
            {
                this.DescePeca();
            }
            else if (tecla == Keys.Space)
            {
                this.DesceTudo();
            }

            // Redraws after every action, including refused moves. After a landing, peca already
            // holds the new piece, so the call places it at its spawn cells.
            this.RenderizaPeca();

        }

        /// <summary>
        /// Renderiza a peca no jogo
        /// </summary>
        private void RenderizaPeca()
        {
            // Converts grid cells to pixels; for example, cell (4, 3) goes to pixel (84, 63).
            peca[0].Location = new Point(this.pecaDados[0].Posicao.X * incremento, this.pecaDados[0].Posicao.Y * incremento);
            peca[0].Refresh();

            peca[1].Location = new Point(this.pecaDados[1].Posicao.X * incremento, this.pecaDados[1].Posicao.Y * incremento);
            peca[1].Refresh();

            peca[2].Location = new Point(this.pecaDados[2].Posicao.X * incremento, this.pecaDados[2].Posicao.Y * incremento);
            peca[2].Refresh();
        }

        /// <summary>
        /// Define som executavel durante o jogo
        /// </summary>
        private void DefinePlaySound()
        {
            // Flips the flag and shows the matching speaker icon.
            this.playSound = !this.playSound;
            this.pbSound.BackgroundImage = this.playSound ? global::ColorCols.Properties.Resources.Sound : global::ColorCols.Properties.Resources.SoundOff;
        }

        /// <summary>
        /// Movimenta a Peca para a Esquerda
        /// </summary>
        private void MoveEsquerda()
        {
            // The piece shifts only if all three balls can move, so it never splits.
            if (ValidaEsquerda())
            {
                foreach (Peca itemPeca in pecaDados)
                {
                    itemPeca.Posicao = new Point(itemPeca.Posicao.X - 1, itemPeca.Posicao.Y);
                }
            }
        }

        /// <summary>
        /// Movimenta a peca para a Direita
        /// </summary>
        private void MoveDireita()
        {
            if (ValidaDireita())
            {
                foreach (Peca itemPeca in pecaDados)
                {
                    itemPeca.Posicao = new Point(itemPeca.Posicao.X + 1, itemPeca.Posicao.Y);
                }
            }
        }

        /// <summary>
        /// Rotaciona as Pecas
        /// </summary>
        private void Rotaciona()
        {
            // Rotation cycles the colours upward without moving any ball: top, middle and bottom
            // colours A, B, C become B, C, A. No collision check is needed because the occupied
            // cells stay the same, but the images and CorDaPeca must be rotated together.
            Image imageTemp = this.peca[0].BackgroundImage;
            this.peca[0].BackgroundImage = this.peca[1].BackgroundImage;
            this.peca[1].BackgroundImage = this.peca[2].BackgroundImage;
            this.peca[2].BackgroundImage = imageTemp;

            CorPeca temp = this.pecaDados[0].CorDaPeca;
            this.pecaDados[0].CorDaPeca = this.pecaDados[1].CorDaPeca;
            this.pecaDados[1].CorDaPeca = this.pecaDados[2].CorDaPeca;
            this.pecaDados[2].CorDaPeca = temp;
        }

        /// <summary>
        /// Movimenta peca para baixo
        /// </summary>
        private void DescePeca()
        {
            // Landing is decided before moving: if the bottom ball cannot go lower, the piece is
            // fixed at its current cells in this same call.
            if (ValidaFixacaoPeca())
            {
                this.FixaPeca();
            }
            else
            {
                foreach (Peca itemPeca in pecaDados)
                {
                    itemPeca.Posicao = new Point(itemPeca.Posicao.X, itemPeca.Posicao.Y + 1);
                }
            }
        }

        /// <summary>
        /// Desce todo da peca
        /// </summary>
        private void DesceTudo()
        {
            // Hard drop: the piece steps down until it is blocked and is then fixed in the same
            // call.
            while(!ValidaFixacaoPeca())
            {
                foreach (Peca itemPeca in pecaDados)
                {
                    itemPeca.Posicao = new Point(itemPeca.Posicao.X, itemPeca.Posicao.Y + 1);
                }
            }

            this.FixaPeca();
        }
        #endregion

        #region [Validacoes]
        /// <summary>
        /// Valida se a peca esta na possicao correta
        /// </summary>
        /// <param name="unidadePeca"></param>
        /// <param name="tipoPos"></param>
        /// <returns></returns>
        private bool ValidaPosicaPeca(Peca unidadePeca, TipoPosicao tipoPos)
        {
            // Returns true when the neighbouring cell in direction tipoPos is inside the grid and
            // empty.
            bool posPecaOk = true;

            // The edge tests run first, so the matrix below is never indexed outside columns 0 to
            // 11 or rows 0 to 14. Example: a ball in row 14 returns false without reading tela[x,
            // 15].
            if ((tipoPos == TipoPosicao.Inferior && unidadePeca.Posicao.Y >= qtdLinhas - 1) ||
                (tipoPos == TipoPosicao.Direita && unidadePeca.Posicao.X >= qtdColunas - 1) ||
                (tipoPos == TipoPosicao.Esquerda && unidadePeca.Posicao.X <= 0))
            {
                posPecaOk = false;
            }
            else
            {
                switch (tipoPos)
                {
                    case TipoPosicao.Inferior:
                        #region [Inferior]
                        // Only fixed balls are in tela, so the piece's own balls never block it.
                        if (tela[unidadePeca.Posicao.X, unidadePeca.Posicao.Y + 1] != null)
                        {
                            posPecaOk = false;
                        }
                        #endregion
                        break;
                    case TipoPosicao.Direita:
                        #region [Direita]
                        if (tela[unidadePeca.Posicao.X + 1, unidadePeca.Posicao.Y] != null)
                        {
                            posPecaOk = false;
                        }
                        #endregion
                        break;
                    case TipoPosicao.Esquerda:
                        #region [Esquerda]
                        if (tela[unidadePeca.Posicao.X - 1, unidadePeca.Posicao.Y] != null)
                        {
                            posPecaOk = false;
                        }
                        #endregion
                        break;
                    default:
                        break;
                }
            }

            return posPecaOk;
        }

        /// <summary>
        /// Valida se a peca deve ser fixada
        /// </summary>
        /// <returns></returns>
        private bool ValidaFixacaoPeca()
        {
            bool fixar = false;
            // Only the bottom ball is tested: the piece is vertical, so the cells below the upper
            // two balls belong to the piece itself and are never in tela.
            if (!this.ValidaPosicaPeca(pecaDados[2], TipoPosicao.Inferior))
            {
                fixar = true;
            }
            return fixar;
        }

        /// <summary>
        /// Valida peca pra esquerda
        /// </summary>
        /// <returns></returns>
        private bool ValidaEsquerda()
        {
            bool podeMovimentar = true;

            // Each ball is in a different row, so each one's side neighbour is checked, and one
            // blocked ball stops the whole shift.
            if (!ValidaPosicaPeca(pecaDados[0], TipoPosicao.Esquerda) ||
                 !ValidaPosicaPeca(pecaDados[1], TipoPosicao.Esquerda) ||
                 !ValidaPosicaPeca(pecaDados[2], TipoPosicao.Esquerda))
            {
                podeMovimentar = false;
            }

            return podeMovimentar;
        }

        /// <summary>
        /// Valida peca pra direita
        /// </summary>
        /// <returns></returns>
        private bool ValidaDireita()
        {
            bool podeMovimentar = true;

            if (!ValidaPosicaPeca(pecaDados[0], TipoPosicao.Direita) ||
                 !ValidaPosicaPeca(pecaDados[1], TipoPosicao.Direita) ||
                 !ValidaPosicaPeca(pecaDados[2], TipoPosicao.Direita))
            {
                podeMovimentar = false;
            }

            return podeMovimentar;
        }

        /// <summary>
        /// Valida peca pra baixo
        /// </summary>
        /// <returns></returns>
        private bool ValidaBaixo()
        {
            // True when the bottom ball can move down one row; it always returns the opposite of
            // ValidaFixacaoPeca.
            bool podeMovimentar = true;

            if (!ValidaPosicaPeca(pecaDados[2], TipoPosicao.Inferior))
            {
                podeMovimentar = false;
            }

            return podeMovimentar;
        }
        #endregion
        
        #region [Fixacao, Explosao e Pontuacao]
        /// <summary>
        /// Fixa a peca na grande e chama as explosoes
        /// </summary>
        private void FixaPeca()
        {
            // If the piece lands while its top ball is still in row 0, the column has no room
            // left. The game ends and the piece is not added to the matrix; this includes a piece
            // that is blocked as soon as it appears.
            if (pecaDados[0].Posicao.Y <= 0)
            {
                this.GameOverJogo();
            }
            else
            {
                // The balls must be in tela before ExplodePecas runs, because it scans only the
                // matrix. From here on the three balls are independent fixed balls.
                AdicionaPecaNaMatriz();
                // Draws the landed piece at its final cells so it is visible during the explosion
                // pauses.
                RenderizaPeca();

                int pontos = ExplodePecas();

                // The landing sound plays only when nothing exploded; ExplodePecas plays its own
                // sound otherwise.
                if (pontos == 0 && playSound)
                {
                    SoundPlayer som = new SoundPlayer(global::ColorCols.Properties.Resources.utopia3);
                    som.Play();
                    som.Dispose();
                    som = null;
                }

                // Any level-up slide runs here, before the next piece is put on the panel.
                PontuaJogador(pontos);
                ObtemNovaPeca();
            }
        }

        /// <summary>
        /// Game Over no Jogo
        /// </summary>
        private void GameOverJogo()
        {
            // The timer is stopped and the flag cleared, so no more moves happen. The P key
            // resumes only when the label reads "PAUSA", so the game stays over.
            lblGameOver.Visible = true;
            tmJogo.Stop();
            JogoAndamento = false;

            if (playSound)
            {
                SoundPlayer som = new SoundPlayer(global::ColorCols.Properties.Resources.defeat);
                som.Play();
                som.Dispose();
                som = null;
            }

            // Interaction.InputBox returns an empty string when it is cancelled, so cancelling
            // skips the ranking. The name field starts pre-filled with "Default User".
            string nomeUsuario = Interaction.InputBox("Informe seu nome", "Ranking", "Default User");

            if (!String.IsNullOrEmpty(nomeUsuario))
            {
                // The name and the final score go to JogoBL.IncluiRanking, and then the ranking
                // window is shown as a modal dialog.
                JogoBL jogo = new JogoBL();
                jogo.IncluiRanking(nomeUsuario, this.pontuacao);

                frmRanking rank = new frmRanking();
                rank.ShowDialog(this);
                rank.Dispose();
            }
        }

        /// <summary>
        /// Adiciona a peca na matriz
        /// </summary>
        private void AdicionaPecaNaMatriz()
        {
            // Writes each ball into the matrix at its grid position, indexed by column and then
            // row.
            tela[pecaDados[0].Posicao.X, pecaDados[0].Posicao.Y] = pecaDados[0];
            tela[pecaDados[1].Posicao.X, pecaDados[1].Posicao.Y] = pecaDados[1];
            tela[pecaDados[2].Posicao.X, pecaDados[2].Posicao.Y] = pecaDados[2];
        }

        /// <summary>
        /// Explode as pecas da grade
        /// </summary>
        private int ExplodePecas()
        {
            // Score for this call only, separate from the field of the same name; the caller
            // passes the returned total to PontuaJogador.
            int pontuacao = 0;

            #region [Variables]
            // Collects the balls of every run found in all four directions. A ball that lies in
            // two runs is added twice.
            List<Peca> pecasExcluir = new List<Peca>();
            // The current run of adjacent balls of one colour. It is moved to pecasExcluir only
            // when it holds three or more balls.
            List<Peca> listaUnica = new List<Peca>();
            Peca pecaAnterior = null;
            Peca pecaAtual = null;
            #endregion

            #region [Verifica Horizontal]
            // Horizontal scan, row by row and left to right. pecaAnterior is not reset between
            // rows or at gaps, but the same-row and X + 1 test stops a run from joining across a
            // row end or an empty cell.
            for (int linha = 0; linha < qtdLinhas; linha++)
            {
                for (int colunas = 0; colunas < qtdColunas; colunas++)
                {
                    pecaAtual = tela[colunas, linha];

                    if (pecaAtual != null)
                    {
                        if (pecaAnterior == null)
                        {
                            pecaAnterior = pecaAtual;
                            continue;
                        }
                        else if (pecaAtual.CorDaPeca == pecaAnterior.CorDaPeca && pecaAtual.Posicao.X == (pecaAnterior.Posicao.X + 1) && pecaAtual.Posicao.Y == pecaAnterior.Posicao.Y)
                        {
                            // The first match of a run also adds the previous ball, so a run of n
                            // balls holds n entries. Example: reds at columns 2, 3 and 4 give [2,
                            // 3] at column 3, then column 4 is added, for a count of 3.
                            if (listaUnica.Count == 0)
                            {
                                listaUnica.Add(pecaAnterior);
                            }

                            listaUnica.Add(pecaAtual);
                        }
                        else
                        {
                            // A change of colour or a break in adjacency closes the run, which
                            // counts only if it holds three or more balls.
                            if (listaUnica.Count >= 3)
                            {
                                pecasExcluir.AddRange(listaUnica);
                            }

                            listaUnica = new List<Peca>();
                        }

                        pecaAnterior = pecaAtual;
                    }
                    else
                    {
                        // An empty cell also closes the run.
                        if (listaUnica.Count >= 3)
                        {
                            pecasExcluir.AddRange(listaUnica);
                        }

                        listaUnica = new List<Peca>();
                    }
                }
            }

            // Keeps a run that reaches the last cell scanned.
            if (listaUnica.Count >= 3)
            {
                pecasExcluir.AddRange(listaUnica);
            }
            #endregion

            #region [Verifica Vertical]
            listaUnica = new List<Peca>();
            pecaAnterior = null;
            pecaAtual = null;

            // Vertical scan, column by column from top to bottom, using the same logic with a
            // same-column and Y + 1 test.
            for (int colunas = 0; colunas < qtdColunas; colunas++)
            {
                for (int linha = 0; linha < qtdLinhas; linha++)
                {
                    pecaAtual = tela[colunas, linha];

                    if (pecaAtual != null)
                    {
                        if (pecaAnterior == null)
                        {
                            pecaAnterior = pecaAtual;
                            continue;
                        }
                        else if (pecaAtual.CorDaPeca == pecaAnterior.CorDaPeca && pecaAtual.Posicao.X == pecaAnterior.Posicao.X && pecaAtual.Posicao.Y == (pecaAnterior.Posicao.Y + 1))
                        {
                            if (listaUnica.Count == 0)
                            {
                                listaUnica.Add(pecaAnterior);
                            }

                            listaUnica.Add(pecaAtual);
                        }
                        else
                        {
                            if (listaUnica.Count >= 3)
                            {
                                pecasExcluir.AddRange(listaUnica);
                            }

                            listaUnica = new List<Peca>();
                        }

                        pecaAnterior = pecaAtual;
                    }
                    else
                    {
                        if (listaUnica.Count >= 3)
                        {
                            pecasExcluir.AddRange(listaUnica);
                        }

                        listaUnica = new List<Peca>();
                    }
                }
            }

            if (listaUnica.Count >= 3)
            {
                pecasExcluir.AddRange(listaUnica);
            }
            #endregion

            #region [Verifica Diagonal]
            // The diagonal scans walk each diagonal on its own and reset pecaAnterior at empty
            // cells and at the end of each diagonal.
            listaUnica = new List<Peca>();
            pecaAnterior = null;
            pecaAtual = null;

            #region [Superior Esquerda]
            // Down-left diagonals that start on the top row. Example: colunas 2 visits (2,0),
            // (1,1) and (0,2), then stops at the left edge.
            for (int colunas = 0; colunas < qtdColunas; colunas++)
            {
                for (int linha = 0, cI = colunas; (linha < qtdLinhas && cI >= 0); linha++, cI--)
                {
                    pecaAtual = tela[cI, linha];

                    if (pecaAtual != null)
                    {
                        if (pecaAnterior == null)
                        {
                            pecaAnterior = pecaAtual;
                            continue;
                        }
                        else if (pecaAtual.CorDaPeca == pecaAnterior.CorDaPeca && pecaAtual.Posicao.X == (pecaAnterior.Posicao.X - 1) && pecaAtual.Posicao.Y == (pecaAnterior.Posicao.Y + 1))
                        {
                            if (listaUnica.Count == 0)
                            {
                                listaUnica.Add(pecaAnterior);
                            }

                            listaUnica.Add(pecaAtual);
                        }
                        else
                        {
                            if (listaUnica.Count >= 3)
                            {
                                pecasExcluir.AddRange(listaUnica);
                            }

                            listaUnica = new List<Peca>();
                        }

                        pecaAnterior = pecaAtual;
                    }
                    else
                    {
                        pecaAnterior = null;
                        if (listaUnica.Count >= 3)
                        {
                            pecasExcluir.AddRange(listaUnica);
                        }

                        listaUnica = new List<Peca>();
                    }
                }

                // Keeps a run that reaches the end of this diagonal.
                if (listaUnica.Count >= 3)
                {
                    pecasExcluir.AddRange(listaUnica);
                }

                listaUnica = new List<Peca>();
                pecaAnterior = null;
            }
            pecaAnterior = null;

            // Remaining down-left diagonals, starting on the right edge at rows 1 and below.
            // Example: linha 3 visits (11,3), (10,4) and so on, so together with the first loop
            // every down-left diagonal is scanned once.
            for (int linha = 1; linha < qtdLinhas; linha++)
            {
                for (int colunas = qtdColunas - 1, lI = linha; (colunas >= 0 && lI < qtdLinhas); colunas--, lI++)
                {
                    pecaAtual = tela[colunas, lI];

                    if (pecaAtual != null)
                    {
                        if (pecaAnterior == null)
                        {
                            pecaAnterior = pecaAtual;
                            continue;
                        }
                        else if (pecaAtual.CorDaPeca == pecaAnterior.CorDaPeca && pecaAtual.Posicao.X == (pecaAnterior.Posicao.X - 1) && pecaAtual.Posicao.Y == (pecaAnterior.Posicao.Y + 1))
                        {
                            if (listaUnica.Count == 0)
                            {
                                listaUnica.Add(pecaAnterior);
                            }

                            listaUnica.Add(pecaAtual);
                        }
                        else
                        {
                            if (listaUnica.Count >= 3)
                            {
                                pecasExcluir.AddRange(listaUnica);
                            }

                            listaUnica = new List<Peca>();
                        }

                        pecaAnterior = pecaAtual;
                    }
                    else
                    {
                        pecaAnterior = null;
                        if (listaUnica.Count >= 3)
                        {
                            pecasExcluir.AddRange(listaUnica);
                        }

                        listaUnica = new List<Peca>();
                    }
                }

                if (listaUnica.Count >= 3)
                {
                    pecasExcluir.AddRange(listaUnica);
                }

                listaUnica = new List<Peca>();
                pecaAnterior = null;
            }
            #endregion

            #region [Superior Direita]
            // Down-right diagonals that start on the top row. Example: colunas 9 visits (9,0),
            // (10,1) and (11,2).
            listaUnica = new List<Peca>();
            pecaAnterior = null;
            pecaAtual = null;

            for (int colunas = qtdColunas - 1; colunas >= 0; colunas--)
            {
                for (int linha = 0, cI = colunas; (linha < qtdLinhas && cI < qtdColunas); linha++, cI++)
                {
                    pecaAtual = tela[cI, linha];

                    if (pecaAtual != null)
                    {
                        if (pecaAnterior == null)
                        {
                            pecaAnterior = pecaAtual;
                            continue;
                        }
                        else if (pecaAtual.CorDaPeca == pecaAnterior.CorDaPeca && pecaAtual.Posicao.X == (pecaAnterior.Posicao.X + 1) && pecaAtual.Posicao.Y == (pecaAnterior.Posicao.Y + 1))
                        {
                            if (listaUnica.Count == 0)
                            {
                                listaUnica.Add(pecaAnterior);
                            }

                            listaUnica.Add(pecaAtual);
                        }
                        else
                        {
                            if (listaUnica.Count >= 3)
                            {
                                pecasExcluir.AddRange(listaUnica);
                            }

                            listaUnica = new List<Peca>();
                        }

                        pecaAnterior = pecaAtual;
                    }
                    else
                    {
                        pecaAnterior = null;
                        if (listaUnica.Count >= 3)
                        {
                            pecasExcluir.AddRange(listaUnica);
                        }

                        listaUnica = new List<Peca>();
                    }
                }

                pecaAnterior = null;

                if (listaUnica.Count >= 3)
                {
                    pecasExcluir.AddRange(listaUnica);
                }

                listaUnica = new List<Peca>();
            }
            pecaAnterior = null;

            // Main diagonals starting on the left edge at rows 1 and below.
            for (int linha = 1; linha < qtdLinhas; linha++)
            {
                for (int lI = linha, cI = 0; (lI < qtdLinhas && cI < qtdColunas); lI++, cI++)
                {
                    pecaAtual = tela[cI, lI];

                    if (pecaAtual != null)
                    {
                        if (pecaAnterior == null)
                        {
                            pecaAnterior = pecaAtual;
                            continue;
                        }
                        else if (pecaAtual.CorDaPeca == pecaAnterior.CorDaPeca && pecaAtual.Posicao.X == (pecaAnterior.Posicao.X + 1) && pecaAtual.Posicao.Y == (pecaAnterior.Posicao.Y + 1))
                        {
                            if (listaUnica.Count == 0)
                            {
                                listaUnica.Add(pecaAnterior);
                            }

                            listaUnica.Add(pecaAtual);
                        }
                        else
                        {
                            if (listaUnica.Count >= 3)
                            {
                                pecasExcluir.AddRange(listaUnica);
                            }

                            listaUnica = new List<Peca>();
                        }

                        pecaAnterior = pecaAtual;
                    }
                    else
                    {
                        pecaAnterior = null;
                        if (listaUnica.Count >= 3)
                        {
                            pecasExcluir.AddRange(listaUnica);
                        }

                        listaUnica = new List<Peca>();
                    }
                }

                pecaAnterior = null;

                if (listaUnica.Count >= 3)
                {
                    pecasExcluir.AddRange(listaUnica);
                }

                listaUnica = new List<Peca>();
            }
            #endregion
            #endregion

            // When any run is found, the balls are marked, paused on, removed, the rest fall, the
            // board is redrawn and the scan repeats. Chain reactions are therefore scored within
            // the same landing.
            if (pecasExcluir.Count > 0)
            {
                if (playSound)
                {
                    SoundPlayer som = new SoundPlayer(global::ColorCols.Properties.Resources.dropItem);
                    som.Play();
                    som.Dispose();
                    som = null;
                }

                // Points for this round are the entry count with duplicates. Example: a row of 3
                // and a column of 3 sharing one ball give 6 points for 5 balls; a chain round of 3
                // more adds 3 through the recursive call below, for a total of 9.
                pontuacao = pecasExcluir.Count;
                this.MarcaVisualExplosaoPecas(pecasExcluir);

                // Sleep blocks the UI thread, so the marked images stay on screen for 300 ms;
                // MarcaVisualExplosaoPecas has already painted them with Update.
                Thread.Sleep(300);
                
                // Duplicate entries are handled in ExcluiPeca, whose second call for the same ball
                // finds no control to remove.
                this.ExcluiPecas(pecasExcluir);

                Thread.Sleep(300);
                
                // Gravity changes only tela and Posicao; RenderizaTela then moves the controls to
                // match.
                this.DesceTodasPecasGrade();
                this.RenderizaTela();
                // The recursion stops when a scan finds no run. Each round removes at least three
                // balls from a finite board, so it always ends.
                pontuacao += ExplodePecas();
            }

            return pontuacao;
        }

        /// <summary>
        /// Swaps each listed ball's image for its marked version, finding the control by the ball's
        /// name.
        /// </summary>
        private void MarcaVisualExplosaoPecas(List<Peca> listaExcluir)
        {
            foreach (Peca peca in listaExcluir)
            {
                switch (peca.CorDaPeca)
                {
                    case CorPeca.Vermelha:
                        pnlJogo.Controls.Find(peca.NomeControle, true)[0].BackgroundImage = global::ColorCols.Properties.Resources.BolaVermelhaMarcada;
                        break;
                    case CorPeca.Azul:
                        pnlJogo.Controls.Find(peca.NomeControle, true)[0].BackgroundImage = global::ColorCols.Properties.Resources.BolaAzulMarcada;
                        break;
                    case CorPeca.Amarela:
                        pnlJogo.Controls.Find(peca.NomeControle, true)[0].BackgroundImage = global::ColorCols.Properties.Resources.BolaAmarelaMarcada;
                        break;
                    case CorPeca.Laranja:
                        pnlJogo.Controls.Find(peca.NomeControle, true)[0].BackgroundImage = global::ColorCols.Properties.Resources.BolaLaranjaMarcada;
                        break;
                    case CorPeca.Verde:
                        pnlJogo.Controls.Find(peca.NomeControle, true)[0].BackgroundImage = global::ColorCols.Properties.Resources.BolaVerdeMarcada;
                        break;
                    case CorPeca.Roxa:
                        pnlJogo.Controls.Find(peca.NomeControle, true)[0].BackgroundImage = global::ColorCols.Properties.Resources.BolaRoxaMarcada;
                        break;
                    default:
                        break;
                }

                // Update paints the control at once, because the caller then sleeps on the UI
                // thread and no normal repaint would happen in time.
                pnlJogo.Controls.Find(peca.NomeControle, true)[0].Update();
            }
        }

        /// <summary>
        /// Direciona todas as pecas pra baixo
        /// </summary>
        private void DesceTodasPecasGrade()
        {
            // Each column is processed from the bottom row up, so lower balls settle first and
            // upper balls land on them. Example: balls at rows 5 and 8 with rows 9 to 14 empty end
            // up at rows 13 and 14.
            for (int colunas = 0; colunas < qtdColunas; colunas++)
            {
                for (int linha = qtdLinhas - 1; linha >= 0; linha--)
                {
                    if (tela[colunas, linha] != null)
                    {
                        Peca pecaMover = tela[colunas, linha];

                        // ValidaPosicaPeca stops the fall at the bottom row or above an occupied
                        // cell.
                        while (this.ValidaPosicaPeca(pecaMover, TipoPosicao.Inferior))
                        {
                            int posX = pecaMover.Posicao.X;
                            int posY = pecaMover.Posicao.Y;

                            // The matrix cell and the ball's Posicao are updated together, because
                            // the next loop test reads the ball's position to find the cell below.
                            tela[posX, posY + 1] = tela[posX, posY];
                            tela[posX, posY] = null;

                            pecaMover.Posicao = new Point(posX, posY + 1);
                            tela[posX, posY + 1] = pecaMover;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exclui as pecas da grade
        /// </summary>
        /// <param name="listaPecasExcluir"></param>
        private void ExcluiPecas(List<Peca> listaPecasExcluir)
        {
            // A ball listed twice is handled: the second call finds its cell already empty and no
            // control left to remove.
            foreach (var item in listaPecasExcluir)
            {
                this.ExcluiPeca(item);
            }
        }

        /// <summary>
        /// Exclui a peca da grade
        /// </summary>
        /// <param name="pecaExluir"></param>
        private void ExcluiPeca(Peca pecaExluir)
        {
            // Clears the matrix cell so the ball no longer blocks moves or joins runs.
            tela[pecaExluir.Posicao.X, pecaExluir.Posicao.Y] = null;

            // Find returns an empty array once the control has been removed, so a duplicate entry
            // skips the removal.
            if (pnlJogo.Controls.Find(pecaExluir.NomeControle, true).Length > 0)
            {
                pnlJogo.Controls.Remove(pnlJogo.Controls.Find(pecaExluir.NomeControle, true)[0]);
            }
        }

        /// <summary>
        /// Renderiza a Tela
        /// </summary>
        private void RenderizaTela()
        {
            // Moves every fixed ball's control to its matrix position times 21 pixels. Refresh
            // paints it at once, so balls that fell are visible during the next round's pauses.
            for (int colunas = 0; colunas < qtdColunas; colunas++)
            {
                for (int linha = 0; linha < qtdLinhas; linha++)
                {
                    if (tela[colunas, linha] != null)
                    {
                        if (pnlJogo.Controls.Find(tela[colunas, linha].NomeControle, true).Length > 0)
                        {
                            Control controle = pnlJogo.Controls.Find(tela[colunas, linha].NomeControle, true)[0];

                            controle.Location = new Point(tela[colunas, linha].Posicao.X * incremento, tela[colunas, linha].Posicao.Y * incremento);
                            controle.Refresh();
                        }
                    }
                }
            }
        }
        #endregion

    }
}
