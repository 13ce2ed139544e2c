/*
 * Checks the ranking that JogoBL and Ranking keep in the ranking file. It also checks the
 * frmRanking window: highest score first, closing on Escape, and clearing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ColorCols.Entidade;
using ColorCols.Processo;
using Xunit;
using static ColorCols.Tests.Apoio;

namespace ColorCols.Tests
{
    public class RankingTests
    {
        [Fact]
        public void JanelaListaDoMaiorParaOMenorEFechaComEsc()
        {
            File.Delete(ArquivoRanking);
            JogoBL jogo = new JogoBL();
            jogo.IncluiRanking("Bia", 30);
            jogo.IncluiRanking("Caio", 70);
            List<string> lista = null;

            using (frmGame game = NovoJogo())
            using (Dialogos dialogos = new Dialogos(ranking =>
                {
                    lista = Lista(ranking);
                    ListView lstRanking = Campo<ListView>(ranking, "lstRanking");
                    // A message carrying Escape, passed to the list's private ProcessKeyMessage,
                    // must close the window on its own; otherwise the Dialogos fallback would set
                    // Forcado.
                    Message esc = Message.Create(lstRanking.Handle, 0x100, (IntPtr)Keys.Escape, IntPtr.Zero);
                    Chama(lstRanking, "ProcessKeyMessage", esc);
                }))
            {
                Chama(game, "itemMenuRanking_Click", game, EventArgs.Empty);

                Assert.False(dialogos.Forcado);
                Assert.Equal(new[] { "Caio 70", "Bia 30" }, lista);
                // Opening the ranking from the menu leaves the game timer running.
                Assert.True(Campo<Timer>(game, "tmJogo").Enabled);
            }
        }

        [Fact]
        public void LimparRankingDeixaAJanelaVazia()
        {
            // The file is not deleted here; adding one score ensures the window has something to
            // clear.
            new JogoBL().IncluiRanking("Bia", 30);

            using (frmRanking ranking = new frmRanking())
            using (Dialogos dialogos = new Dialogos(Dialogos.Responde(DialogResult.Yes)))
            {
                ranking.Show();
                Assert.NotEmpty(Lista(ranking));

                // Clearing asks for confirmation, which Dialogos answers Yes. Both the window and
                // the file end up empty, and a null player list counts as empty.
                Chama(ranking, "label3_Click", ranking, EventArgs.Empty);

                Assert.Empty(Lista(ranking));
                Assert.Empty(new Ranking().Deserializa().jogadores ?? new List<Ranking.Jogador>());
            }
        }

        [Fact]
        public void RankingIniciaOArquivoEGuardaOsDezMaioresEmOrdem()
        {
            File.Delete(ArquivoRanking);
            // Reading with no file creates the file and yields no players.
            Assert.Empty(new Ranking().Deserializa().jogadores ?? new List<Ranking.Jogador>());
            Assert.True(File.Exists(ArquivoRanking));

            JogoBL jogo = new JogoBL();
            int[] pontos = { 40, 90, 10, 70, 20, 100, 60, 30, 80, 50, 5 };
            foreach (int ponto in pontos)
            {
                jogo.IncluiRanking("J" + ponto, ponto);
            }
            // Twelve scores go in, and only the top ten stay, highest first, so 5 and Baixo's 7
            // are dropped.
            jogo.IncluiRanking("Baixo", 7);

            List<Ranking.Jogador> jogadores = new Ranking().Deserializa().jogadores;
            Assert.Equal(new[] { 100, 90, 80, 70, 60, 50, 40, 30, 20, 10 }, jogadores.Select(j => j.pontos));
            Assert.Equal("J100", jogadores[0].nome);
        }
    }
}
