using System.Collections.Generic;
using ColorCols.Entidade;

namespace ColorCols.Processo
{
    /// <summary>
    /// Classe que realiza as operações da regra de negócio do jogo
    /// </summary>
    public class JogoBL
    {
        /// <summary>
        /// Zera a lista de recordes
        /// </summary>
        public void LimpaRanking() {
            ColorCols.Entidade.Ranking ranking = new ColorCols.Entidade.Ranking();
            // Reads before writing so a missing file is created first. Only the player list is
            // replaced.
            Ranking.Items rItems = ranking.Deserializa();
            rItems.jogadores = new List<Ranking.Jogador>();
            ranking.Serializa(rItems);
        }

        /// <summary>
        /// Inclui novo recorde na lista
        /// </summary>
        /// <param name="jogador">Nome do Jogador</param>
        /// <param name="pontos">Pontuação</param>
        public void IncluiRanking(string jogador, int pontos) {
            ColorCols.Entidade.Ranking ranking = new ColorCols.Entidade.Ranking();
            Ranking.Items rItems = ranking.Deserializa();
            Ranking.Jogador rJogador = new Ranking.Jogador();

            rJogador.nome = jogador;
            rJogador.pontos = pontos;

            // A ranking with no players can come back with a null list.
            if (rItems.jogadores == null) {
                rItems.jogadores = new List<Ranking.Jogador>();
            }

            rItems.jogadores.Add(rJogador);

            //Ordenando a lista (Ordem Decrescente)
            Ranking.Jogador jogadorAux = null;
            // Swaps whenever a later score is higher, leaving the list in descending order.
            // Example: 50, 30 plus a new 40 gives 50, 40, 30.
            for (int i=0; i<rItems.jogadores.Count; i++)
            {
                for (int j = i + 1; j < rItems.jogadores.Count; j++)
                {
                    if (rItems.jogadores[j].pontos > rItems.jogadores[i].pontos)
                    {
                        jogadorAux = rItems.jogadores[i];
                        rItems.jogadores[i] = rItems.jogadores[j];
                        rItems.jogadores[j] = jogadorAux;
                    }
                }
            }
            
            // Trimming after sorting drops the lowest scores. A new score below the tenth place is
            // never saved.
            while (rItems.jogadores.Count > 10) {
                rItems.jogadores.RemoveAt(rItems.jogadores.Count - 1);
            }

            ranking.Serializa(rItems);
        }
    }

}
