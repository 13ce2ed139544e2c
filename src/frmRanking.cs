/*
 * Shows the stored ranking in a list and lets the user clear it. On load, CarregaRanking reads the
 * ranking XML through Ranking.Deserializa and adds one row per player, in stored order. The clear
 * label asks first, empties the stored list through JogoBL, then reloads the view.
 */
using System;
using System.Windows.Forms;
using ColorCols.Entidade;
using ColorCols.Processo;

namespace ColorCols
{
    public partial class frmRanking : Form {
        public frmRanking() {
            InitializeComponent();
        }

        private void frmRanking_Load(object sender, EventArgs e) {
            CarregaRanking();
        }

        private void CarregaRanking() {
            Ranking ranking = new Ranking();
            Ranking.Items ritems = ranking.Deserializa();

            // Clearing first keeps rows from doubling when the view is reloaded after a clear.
            lstRanking.Items.Clear();

            // The stored list can be null, as with the new Items that Deserializa saves, which
            // leaves the view empty.
            if (ritems != null && ritems.jogadores != null)
                {
                foreach(Ranking.Jogador jogador in ritems.jogadores) {
                    ListViewItem item = new ListViewItem(jogador.nome);
                    item.SubItems.Add(jogador.pontos.ToString());
                    // Every row goes into the single "Jogadores" group set up in the designer.
                    item.Group = this.lstRanking.Groups[0];
                    lstRanking.Items.Add(item);
                }
            }
        }

        private void label3_Click(object sender, EventArgs e) {
            if (MessageBox.Show("Deseja realmente limpar o Ranking?", "Questão", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                JogoBL jogoBl = new JogoBL();
                jogoBl.LimpaRanking();
                CarregaRanking();
            }
        }

        private void frmRanking_KeyDown(object sender, KeyEventArgs e) {
            // KeyPreview is on, so Escape closes the form even while the list has focus.
            if (e.KeyCode == Keys.Escape) {
                this.Close();
            }
        }
    }
}
