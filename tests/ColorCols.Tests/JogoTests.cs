/*
 * Exercises frmGame end to end through the Apoio helpers. Each test builds and shows a fresh form,
 * then plants balls or colours, sends keys or calls private handlers. It then checks the private
 * grid, the piece list, the labels and the game timer. Positions are grid cells (x,y), with
 * columns 0 to 11 and rows 0 to 14, and a new piece spawns in column 4 over rows 0 to 2. Tests run
 * one at a time, since several share the ranking file and Dialogos scans every open form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ColorCols.Entidade;
using Xunit;
using static ColorCols.Tests.Apoio;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ColorCols.Tests
{
    public class JogoTests
    {
        [Fact]
        public void InicioMostraPecaProximaPecaPontuacaoENivel()
        {
            using (frmGame jogo = NovoJogo())
            {
                Assert.Equal(3, Bolas(jogo));
                Assert.Equal(new Point(4, 2), Peca(jogo)[2].Posicao);
                Assert.NotNull(Campo<Label>(jogo, "lblPrxPeca1").Image);
                Assert.NotNull(Campo<Label>(jogo, "lblPrxPeca3").Image);
                Assert.Equal("0", Campo<Label>(jogo, "lblPontos").Text);
                Assert.Equal("1", Campo<Label>(jogo, "lblNivel").Text);
                Assert.True(Campo<Timer>(jogo, "tmJogo").Enabled);
                // "Pontuação" stands over the score box, "Nível" over the level box below it.
                int caixaPontos = Campo<Panel>(jogo, "qdrDados1").Top;
                Assert.InRange(caixaPontos, Campo<Label>(jogo, "lblInfPontos").Bottom, Campo<Label>(jogo, "lblInfNivel").Top);
            }
        }

        [Fact]
        public void SetasMovemGiramEDescemAPeca()
        {
            using (frmGame jogo = NovoJogo())
            {
                // Ten presses from column 4 stop at column 0, and twenty more stop at column 11.
                Tecla(jogo, Keys.Left, 10);
                Assert.All(Peca(jogo), bola => Assert.Equal(0, bola.Posicao.X));
                Tecla(jogo, Keys.Right, 20);
                Assert.All(Peca(jogo), bola => Assert.Equal(11, bola.Posicao.X));
                // The bottom ball's control sits at 11·21 = 231 and 2·21 = 42 pixels.
                Assert.Equal(new Point(231, 42), Campo<List<PictureBox>>(jogo, "peca")[2].Location);

                // The ball at (10,1) is beside the middle ball, so the whole piece refuses to move
                // left.
                Bola(jogo, 10, 1, CorPeca.Roxa);
                Tecla(jogo, Keys.Left);
                Assert.Equal(11, Peca(jogo)[0].Posicao.X);

                Cores(jogo, CorPeca.Amarela, CorPeca.Azul, CorPeca.Laranja);
                List<PictureBox> imagens = Campo<List<PictureBox>>(jogo, "peca");
                Image[] antes = imagens.Select(imagem => imagem.BackgroundImage).ToArray();
                // Up moves each colour one slot up and wraps the top one to the bottom, so
                // Amarela, Azul, Laranja becomes Azul, Laranja, Amarela; the images rotate the
                // same way on their own.
                Tecla(jogo, Keys.Up);
                Assert.Equal(new[] { CorPeca.Azul, CorPeca.Laranja, CorPeca.Amarela }, Peca(jogo).Select(bola => bola.CorDaPeca).ToArray());
                Assert.Equal(new[] { antes[1], antes[2], antes[0] }, imagens.Select(imagem => imagem.BackgroundImage).ToArray());

                Tecla(jogo, Keys.Down);
                Assert.Equal(new Point(11, 3), Peca(jogo)[2].Posicao);

                Peca queda = Peca(jogo)[2];
                // The drop stores the same Peca object in the grid at the floor row, and a new
                // piece spawns in column 4.
                Tecla(jogo, Keys.Space);
                Assert.Same(queda, Tela(jogo)[11, 14]);
                Assert.Equal(new Point(4, 0), Peca(jogo)[0].Posicao);

                // The two Downs take the piece below the ball at (10,1) before it moves right. It
                // lands on the balls at rows 12 to 14, so its bottom ball ends at row 11, and its
                // colours make no line of three.
                Tecla(jogo, Keys.Down, 2);
                Tecla(jogo, Keys.Right, 7);
                Cores(jogo, CorPeca.Verde, CorPeca.Roxa, CorPeca.Verde);
                Tecla(jogo, Keys.Space);
                Assert.Equal(new Point(11, 11), Tela(jogo)[11, 11].Posicao);

                Tecla(jogo, Keys.Down, 2);
                Tecla(jogo, Keys.Right, 7);
                Cores(jogo, CorPeca.Azul, CorPeca.Laranja, CorPeca.Azul);
                // Four Downs bring the piece to rows 6 to 8, resting on row 9, but it is fixed
                // only when a further Down is blocked.
                Tecla(jogo, Keys.Down, 4);
                Assert.Null(Tela(jogo)[11, 8]);
                Peca ultima = Peca(jogo)[2];
                Tecla(jogo, Keys.Down);
                Assert.Same(ultima, Tela(jogo)[11, 8]);
            }
        }

        [Fact]
        public void LinhaDeTresExplodeEAsBolasDeCimaCaemEExplodemDeNovo()
        {
            using (frmGame jogo = NovoJogo())
            {
                // The floor row holds Azul, Azul, a gap, Roxa, Roxa. Dropping into column 2 with
                // Azul at the bottom completes the Azul line for 3 points. The Roxa ball then
                // falls into the gap and completes the Roxa line for 3 more. The green ball ends
                // at (2,14), which gives 6 points and one fixed ball plus the new piece.
                Bola(jogo, 0, 14, CorPeca.Azul);
                Bola(jogo, 1, 14, CorPeca.Azul);
                Bola(jogo, 3, 14, CorPeca.Roxa);
                Bola(jogo, 4, 14, CorPeca.Roxa);
                Tecla(jogo, Keys.Left, 2);
                Cores(jogo, CorPeca.Verde, CorPeca.Roxa, CorPeca.Azul);
                Peca verde = Peca(jogo)[0];

                Tecla(jogo, Keys.Space);

                Assert.Equal("6", Campo<Label>(jogo, "lblPontos").Text);
                Assert.Same(verde, Tela(jogo)[2, 14]);
                Assert.Equal(new Point(2, 14), verde.Posicao);
                Assert.Equal(new Point(42, 294), Campo<Panel>(jogo, "pnlJogo").Controls.Find(verde.NomeControle, true)[0].Location);
                Assert.Null(Tela(jogo)[3, 14]);
                Assert.Equal(1 + 3, Bolas(jogo));
            }
        }

        /// <summary>
        /// The cases cover horizontal, vertical and both diagonal lines, including lines at the
        /// edges. The cross shares (3,14) between a row and a column, so its five balls score 6,
        /// while two balls score nothing.
        /// </summary>
        [Theory]
        [InlineData("3,14 4,14 5,14", 3)]
        [InlineData("6,12 6,13 6,14", 3)]
        [InlineData("1,0 2,1 3,2", 3)]
        [InlineData("0,12 1,13 2,14", 3)]
        [InlineData("3,0 2,1 1,2", 3)]
        [InlineData("11,10 10,11 9,12", 3)]
        [InlineData("2,14 3,14 4,14 3,12 3,13", 6)]
        [InlineData("3,14 4,14", 0)]
        public void ExplodeLinhasEmTodasAsDirecoesEContaBolaCruzadaDuasVezes(string bolas, int pontos)
        {
            using (frmGame jogo = NovoJogo())
            {
                foreach (string bola in bolas.Split(' '))
                {
                    string[] xy = bola.Split(',');
                    Bola(jogo, int.Parse(xy[0]), int.Parse(xy[1]), CorPeca.Verde);
                }

                Assert.Equal(pontos, Chama(jogo, "ExplodePecas"));
                // Only the cases that contain (3,14) clear it; in the others it was never set, so
                // only the two-ball case leaves it filled.
                Assert.Equal(pontos == 0, Tela(jogo)[3, 14] != null);
            }
        }

        [Fact]
        public void PontosSobemONivelEAVelocidade()
        {
            using (frmGame jogo = NovoJogo())
            {
                Label animacao = Campo<Label>(jogo, "lbProximoNivel");
                string textoInicial = animacao.Text;

                // 101 points reach level 2 with a 1000 ms tick and leave the animation text
                // unchanged. 100 more, 201 in all, reach level 3 with 800 ms and set the hidden
                // text to "Nível - 3".
                Chama(jogo, "PontuaJogador", 101);
                Assert.Equal("2", Campo<Label>(jogo, "lblNivel").Text);
                Assert.Equal(1000, Campo<Timer>(jogo, "tmJogo").Interval);
                Assert.Equal(textoInicial, animacao.Text);

                Chama(jogo, "PontuaJogador", 100);
                Assert.Equal("3", Campo<Label>(jogo, "lblNivel").Text);
                Assert.Equal(800, Campo<Timer>(jogo, "tmJogo").Interval);
                Assert.Equal("Nível - 3", animacao.Text);
                Assert.False(animacao.Visible);
            }
        }

        [Fact]
        public void PPausaEContinua()
        {
            using (frmGame jogo = NovoJogo())
            {
                Label aviso = Campo<Label>(jogo, "lblGameOver");
                // P stops the timer and shows PAUSA; while paused, neither Left nor a direct tick
                // moves the piece.
                Tecla(jogo, Keys.P);
                Assert.False(Campo<Timer>(jogo, "tmJogo").Enabled);
                Assert.True(aviso.Visible);
                Assert.Equal("PAUSA", aviso.Text);

                Tecla(jogo, Keys.Left);
                Chama(jogo, "tmJogo_Tick", jogo, EventArgs.Empty);
                Assert.Equal(new Point(4, 0), Peca(jogo)[0].Posicao);

                Tecla(jogo, Keys.P);
                Assert.True(Campo<Timer>(jogo, "tmJogo").Enabled);
                Assert.False(aviso.Visible);
                Tecla(jogo, Keys.Left);
                Assert.Equal(new Point(3, 0), Peca(jogo)[0].Posicao);
            }
        }

        [Fact]
        public void IconeDeSomAlternaEntreSoundESoundOff()
        {
            using (frmGame jogo = NovoJogo())
            {
                PictureBox som = Campo<PictureBox>(jogo, "pbSound");
                // Each click swaps the icon and flips playSound, and the icons are compared by
                // their first pixel.
                Chama(jogo, "pbSound_Click", som, EventArgs.Empty);
                Assert.Equal(Pixel(Recurso("SoundOff")), Pixel(som.BackgroundImage));
                Assert.False(Campo<bool>(jogo, "playSound"));
                Chama(jogo, "pbSound_Click", som, EventArgs.Empty);
                Assert.Equal(Pixel(Recurso("Sound")), Pixel(som.BackgroundImage));
                Assert.True(Campo<bool>(jogo, "playSound"));
            }
        }

        [Fact]
        public void GameOverPedeONomeEGravaNoRanking()
        {
            // With the file deleted, this game's score is the only entry in the list.
            File.Delete(ArquivoRanking);
            List<string> lista = null;
            using (frmGame jogo = NovoJogo())
            using (Dialogos dialogos = new Dialogos(
                Dialogos.Responde(DialogResult.OK, "Ana"),
                ranking =>
                {
                    lista = Lista(ranking);
                    ranking.Close();
                }))
            {
                // The ball at (4,3) blocks the fresh piece, so this Down ends the game. The call
                // returns only after Dialogos has answered the name prompt and closed the ranking
                // window.
                Chama(jogo, "PontuaJogador", 42);
                Bola(jogo, 4, 3, CorPeca.Roxa);
                Tecla(jogo, Keys.Down);

                Assert.False(dialogos.Forcado);
                Assert.Equal(new[] { "Ana 42" }, lista);
                Assert.False(Campo<Timer>(jogo, "tmJogo").Enabled);
                Assert.True(Campo<Label>(jogo, "lblGameOver").Visible);
                // The blocked piece is not written into the grid, and keys no longer move it.
                Assert.Null(Tela(jogo)[4, 0]);
                Assert.Null(Tela(jogo)[4, 2]);
                Tecla(jogo, Keys.Left);
                Assert.Equal(4, Peca(jogo)[0].Posicao.X);
                // P does not resume a lost game, so no tick can end it again.
                Tecla(jogo, Keys.P);
                Assert.False(Campo<Timer>(jogo, "tmJogo").Enabled);
            }
        }

        [Fact]
        public void ReiniciarLimpaAGradeEZeraAPontuacao()
        {
            using (frmGame jogo = NovoJogo())
            {
                // The drop fixes three balls and spawns a new piece, which makes six in the panel;
                // P then pauses before the restart.
                Tecla(jogo, Keys.Space);
                Chama(jogo, "PontuaJogador", 40);
                Assert.Equal(6, Bolas(jogo));
                Tecla(jogo, Keys.P);

                Chama(jogo, "itemMenuReiniciar_Click", jogo, EventArgs.Empty);

                Assert.Equal(3, Bolas(jogo));
                Assert.All(Tela(jogo).Cast<Peca>(), Assert.Null);
                Assert.Equal("0", Campo<Label>(jogo, "lblPontos").Text);
                Assert.Equal(0, Campo<int>(jogo, "pontuacao"));
                Assert.Equal(new Point(4, 0), Peca(jogo)[0].Posicao);
                // The restart also resumes the timer and restores the label text that PAUSA
                // replaced.
                Assert.True(Campo<Timer>(jogo, "tmJogo").Enabled);
                Assert.Equal("GAME\r\nOVER", Campo<Label>(jogo, "lblGameOver").Text);

                // The new game starts with the old preview: later pieces must not take its names.
                List<PictureBox> primeira = Campo<List<PictureBox>>(jogo, "peca");
                Cores(jogo, CorPeca.Azul, CorPeca.Azul, CorPeca.Verde);
                Tecla(jogo, Keys.Left, 4);
                Tecla(jogo, Keys.Space);
                // The two Roxa, Laranja, Roxa pieces go to columns 11 and 9, moving right 7 and 5
                // from the spawn column.
                foreach (int coluna in new[] { 11, 9 })
                {
                    Cores(jogo, CorPeca.Roxa, CorPeca.Laranja, CorPeca.Roxa);
                    Tecla(jogo, Keys.Right, coluna - 4);
                    Tecla(jogo, Keys.Space);
                }
                List<PictureBox> verde = Campo<List<PictureBox>>(jogo, "peca");
                Cores(jogo, CorPeca.Verde, CorPeca.Verde, CorPeca.Verde);
                Tecla(jogo, Keys.Left, 3);
                Tecla(jogo, Keys.Space);

                // The three greens stacked in column 1 score 3 and leave the panel. The first
                // piece's balls stay in column 0.
                Assert.Equal("3", Campo<Label>(jogo, "lblPontos").Text);
                Control.ControlCollection controles = Campo<Panel>(jogo, "pnlJogo").Controls;
                Assert.All(verde, bola => Assert.False(controles.Contains(bola)));
                Assert.All(primeira, bola => Assert.True(controles.Contains(bola) && bola.Left == 0));
            }
        }

        [Fact]
        public void ArrastarAJanelaNaoDerrubaOJogo()
        {
            using (frmGame jogo = NovoJogo())
            {
                // Drags with the left button over the form and the panel must leave the game
                // running, so Down still moves the piece to (4,1).
                Chama(jogo, "frmGame_MouseMove", jogo, new MouseEventArgs(MouseButtons.Left, 0, 5, 5, 0));
                Chama(jogo, "pnlJogo_MouseMove", jogo, new MouseEventArgs(MouseButtons.Left, 0, 5, 5, 0));
                Tecla(jogo, Keys.Down);
                Assert.Equal(new Point(4, 1), Peca(jogo)[0].Posicao);
            }
        }

        [Fact]
        public void FecharPerguntaAntesDeFecharOJogo()
        {
            using (frmGame jogo = NovoJogo())
            {
                // Answering No keeps the game open, and Yes closes and disposes it. Each Dialogos
                // is disposed before the next starts, so the first one's step cannot answer the
                // second question.
                using (Dialogos dialogos = new Dialogos(Dialogos.Responde(DialogResult.No)))
                {
                    Chama(jogo, "btnFechar_Click", jogo, EventArgs.Empty);
                    Assert.False(jogo.IsDisposed);
                }
                using (Dialogos dialogos = new Dialogos(Dialogos.Responde(DialogResult.Yes)))
                {
                    Chama(jogo, "btnFechar_Click", jogo, EventArgs.Empty);
                    Assert.True(jogo.IsDisposed);
                }
            }
        }
    }
}
