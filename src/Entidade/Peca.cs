using System;
using System.Drawing;

namespace ColorCols.Entidade
{
    /// <summary>
    /// Serve para armazenar informações sobre as peças do jogo
    /// </summary>
    public class Peca
    {
        /// <summary>
        /// Starts as an empty string, so a Peca built with the parameterless constructor has a
        /// non-null name.
        /// </summary>
        private string nomeControle = String.Empty;
        public string NomeControle
        {
            get { return nomeControle;}
            set { nomeControle = value;}
        }

        private Point posicao;
        /// <summary>
        /// Point is a struct, so replace the whole value. Posicao.X cannot be assigned through this
        /// property.
        /// </summary>
        public Point Posicao
        {
            get { return posicao; }
            set { posicao = value; }
        }

        private CorPeca corDaPeca;
        public CorPeca CorDaPeca
        {
            get { return corDaPeca; }
            set { corDaPeca = value; }
        }

        /// <summary>
        /// Contrutor
        /// </summary>
        public Peca()
        {
        }

        /// <summary>
        /// Construtor - Habilita a atibuição direta na declaração instânciando a classe
        /// </summary>
        /// <param name="nome">Nome do PictureBox</param>
        /// <param name="ponto">posição do Picture Box no form</param>
        /// <param name="cor">Cor da Peça</param>
        public Peca(String nome, Point ponto, CorPeca cor)
        {
            // Sets the fields directly, so any check later added to the setters is not run here.
            this.nomeControle = nome;
            this.posicao = ponto;
            this.corDaPeca = cor;
        }
    }
}
