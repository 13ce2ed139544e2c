namespace ColorCols
{
    partial class frmGame
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnFechar = new System.Windows.Forms.Panel();
            this.lblInfPontos = new System.Windows.Forms.Label();
            this.lblInfNivel = new System.Windows.Forms.Label();
            this.lblInfPrxPeca = new System.Windows.Forms.Label();
            this.tmJogo = new System.Windows.Forms.Timer(this.components);
            this.pnlJogo = new System.Windows.Forms.Panel();
            this.lbProximoNivel = new System.Windows.Forms.Label();
            this.lblGameOver = new System.Windows.Forms.Label();
            this.qdrDados3 = new System.Windows.Forms.Panel();
            this.lblPrxPeca3 = new System.Windows.Forms.Label();
            this.lblPrxPeca2 = new System.Windows.Forms.Label();
            this.lblPrxPeca1 = new System.Windows.Forms.Label();
            this.qdrDados2 = new System.Windows.Forms.Panel();
            this.lblNivel = new System.Windows.Forms.Label();
            this.qdrDados1 = new System.Windows.Forms.Panel();
            this.lblPontos = new System.Windows.Forms.Label();
            this.pbSound = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pnlJogo.SuspendLayout();
            this.qdrDados3.SuspendLayout();
            this.qdrDados2.SuspendLayout();
            this.qdrDados1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // btnFechar
            // 
            this.btnFechar.BackColor = System.Drawing.Color.Transparent;
            this.btnFechar.BackgroundImage = global::ColorCols.Properties.Resources.ico_cancela_bola;
            this.btnFechar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFechar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFechar.Location = new System.Drawing.Point(228, 12);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(26, 24);
            this.btnFechar.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnFechar, "Fechar o Jogo");
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            // 
            // lblInfPontos
            // 
            this.lblInfPontos.AutoSize = true;
            this.lblInfPontos.BackColor = System.Drawing.Color.Transparent;
            this.lblInfPontos.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblInfPontos.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfPontos.ForeColor = System.Drawing.Color.Black;
            this.lblInfPontos.Location = new System.Drawing.Point(370, 101);
            this.lblInfPontos.Name = "lblInfPontos";
            this.lblInfPontos.Size = new System.Drawing.Size(90, 17);
            this.lblInfPontos.TabIndex = 3;
            this.lblInfPontos.Text = "Pontuação";
            // 
            // lblInfNivel
            // 
            this.lblInfNivel.AutoSize = true;
            this.lblInfNivel.BackColor = System.Drawing.Color.Transparent;
            this.lblInfNivel.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblInfNivel.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfNivel.ForeColor = System.Drawing.Color.Black;
            this.lblInfNivel.Location = new System.Drawing.Point(370, 151);
            this.lblInfNivel.Name = "lblInfNivel";
            this.lblInfNivel.Size = new System.Drawing.Size(45, 17);
            this.lblInfNivel.TabIndex = 4;
            this.lblInfNivel.Text = "Nível";
            // 
            // lblInfPrxPeca
            // 
            this.lblInfPrxPeca.AutoSize = true;
            this.lblInfPrxPeca.BackColor = System.Drawing.Color.Transparent;
            this.lblInfPrxPeca.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblInfPrxPeca.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfPrxPeca.ForeColor = System.Drawing.Color.Black;
            this.lblInfPrxPeca.Location = new System.Drawing.Point(370, 204);
            this.lblInfPrxPeca.Name = "lblInfPrxPeca";
            this.lblInfPrxPeca.Size = new System.Drawing.Size(112, 17);
            this.lblInfPrxPeca.TabIndex = 5;
            this.lblInfPrxPeca.Text = "Próxima Peça";
            // 
            // tmJogo
            // 
            this.tmJogo.Enabled = true;
            this.tmJogo.Tick += new System.EventHandler(this.tmJogo_Tick);
            // 
            // pnlJogo
            // 
            this.pnlJogo.BackColor = System.Drawing.Color.Transparent;
            this.pnlJogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlJogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlJogo.Controls.Add(this.lbProximoNivel);
            this.pnlJogo.Controls.Add(this.lblGameOver);
            this.pnlJogo.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlJogo.Location = new System.Drawing.Point(113, 54);
            this.pnlJogo.Name = "pnlJogo";
            this.pnlJogo.Size = new System.Drawing.Size(256, 320);
            this.pnlJogo.TabIndex = 1;
            this.pnlJogo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlJogo_MouseMove);
            // 
            // lbProximoNivel
            // 
            this.lbProximoNivel.BackColor = System.Drawing.Color.Transparent;
            this.lbProximoNivel.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbProximoNivel.Font = new System.Drawing.Font("Verdana", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbProximoNivel.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.lbProximoNivel.Location = new System.Drawing.Point(6, 140);
            this.lbProximoNivel.Name = "lbProximoNivel";
            this.lbProximoNivel.Size = new System.Drawing.Size(239, 47);
            this.lbProximoNivel.TabIndex = 13;
            this.lbProximoNivel.Text = "NÍVEL - 1";
            this.lbProximoNivel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbProximoNivel.Visible = false;
            // 
            // lblGameOver
            // 
            this.lblGameOver.AutoSize = true;
            this.lblGameOver.BackColor = System.Drawing.Color.Transparent;
            this.lblGameOver.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblGameOver.Font = new System.Drawing.Font("Verdana", 45F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGameOver.ForeColor = System.Drawing.Color.Red;
            this.lblGameOver.Location = new System.Drawing.Point(3, 66);
            this.lblGameOver.Name = "lblGameOver";
            this.lblGameOver.Size = new System.Drawing.Size(226, 146);
            this.lblGameOver.TabIndex = 12;
            this.lblGameOver.Text = "GAME\r\nOVER";
            this.lblGameOver.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblGameOver_MouseMove);
            // 
            // qdrDados3
            // 
            this.qdrDados3.BackColor = System.Drawing.Color.Transparent;
            this.qdrDados3.BackgroundImage = global::ColorCols.Properties.Resources.FundoDados1;
            this.qdrDados3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.qdrDados3.Controls.Add(this.lblPrxPeca3);
            this.qdrDados3.Controls.Add(this.lblPrxPeca2);
            this.qdrDados3.Controls.Add(this.lblPrxPeca1);
            this.qdrDados3.Cursor = System.Windows.Forms.Cursors.Default;
            this.qdrDados3.Location = new System.Drawing.Point(373, 224);
            this.qdrDados3.Name = "qdrDados3";
            this.qdrDados3.Size = new System.Drawing.Size(103, 30);
            this.qdrDados3.TabIndex = 8;
            // 
            // lblPrxPeca3
            // 
            this.lblPrxPeca3.BackColor = System.Drawing.Color.Transparent;
            this.lblPrxPeca3.Location = new System.Drawing.Point(62, 5);
            this.lblPrxPeca3.Name = "lblPrxPeca3";
            this.lblPrxPeca3.Size = new System.Drawing.Size(20, 20);
            this.lblPrxPeca3.TabIndex = 2;
            // 
            // lblPrxPeca2
            // 
            this.lblPrxPeca2.BackColor = System.Drawing.Color.Transparent;
            this.lblPrxPeca2.Location = new System.Drawing.Point(42, 5);
            this.lblPrxPeca2.Name = "lblPrxPeca2";
            this.lblPrxPeca2.Size = new System.Drawing.Size(20, 20);
            this.lblPrxPeca2.TabIndex = 1;
            // 
            // lblPrxPeca1
            // 
            this.lblPrxPeca1.BackColor = System.Drawing.Color.Transparent;
            this.lblPrxPeca1.Location = new System.Drawing.Point(22, 5);
            this.lblPrxPeca1.Name = "lblPrxPeca1";
            this.lblPrxPeca1.Size = new System.Drawing.Size(20, 20);
            this.lblPrxPeca1.TabIndex = 0;
            // 
            // qdrDados2
            // 
            this.qdrDados2.BackColor = System.Drawing.Color.Transparent;
            this.qdrDados2.BackgroundImage = global::ColorCols.Properties.Resources.FundoDados1;
            this.qdrDados2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.qdrDados2.Controls.Add(this.lblNivel);
            this.qdrDados2.Cursor = System.Windows.Forms.Cursors.Default;
            this.qdrDados2.Location = new System.Drawing.Point(373, 171);
            this.qdrDados2.Name = "qdrDados2";
            this.qdrDados2.Size = new System.Drawing.Size(91, 30);
            this.qdrDados2.TabIndex = 7;
            // 
            // lblNivel
            // 
            this.lblNivel.BackColor = System.Drawing.Color.Transparent;
            this.lblNivel.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNivel.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNivel.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblNivel.Location = new System.Drawing.Point(7, 7);
            this.lblNivel.Name = "lblNivel";
            this.lblNivel.Size = new System.Drawing.Size(63, 17);
            this.lblNivel.TabIndex = 10;
            this.lblNivel.Text = "0";
            this.lblNivel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // qdrDados1
            // 
            this.qdrDados1.BackColor = System.Drawing.Color.Transparent;
            this.qdrDados1.BackgroundImage = global::ColorCols.Properties.Resources.FundoDados1;
            this.qdrDados1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.qdrDados1.Controls.Add(this.lblPontos);
            this.qdrDados1.Cursor = System.Windows.Forms.Cursors.Default;
            this.qdrDados1.Location = new System.Drawing.Point(373, 121);
            this.qdrDados1.Name = "qdrDados1";
            this.qdrDados1.Size = new System.Drawing.Size(71, 30);
            this.qdrDados1.TabIndex = 6;
            // 
            // lblPontos
            // 
            this.lblPontos.BackColor = System.Drawing.Color.Transparent;
            this.lblPontos.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPontos.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPontos.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblPontos.Location = new System.Drawing.Point(7, 7);
            this.lblPontos.Name = "lblPontos";
            this.lblPontos.Size = new System.Drawing.Size(62, 17);
            this.lblPontos.TabIndex = 9;
            this.lblPontos.Text = "0";
            this.lblPontos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbSound
            // 
            this.pbSound.BackColor = System.Drawing.Color.Transparent;
            this.pbSound.BackgroundImage = global::ColorCols.Properties.Resources.Sound;
            this.pbSound.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbSound.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSound.Location = new System.Drawing.Point(373, 270);
            this.pbSound.Name = "pbSound";
            this.pbSound.Size = new System.Drawing.Size(42, 42);
            this.pbSound.TabIndex = 9;
            this.pbSound.TabStop = false;
            this.pbSound.Click += new System.EventHandler(this.pbSound_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(50, 179);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Reiniciar";
            this.label1.Click += new System.EventHandler(this.itemMenuReiniciar_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(52, 235);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Ranking";
            this.label2.Click += new System.EventHandler(this.itemMenuRanking_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = global::ColorCols.Properties.Resources.Ranking;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Location = new System.Drawing.Point(53, 204);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(54, 28);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.itemMenuRanking_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.BackgroundImage = global::ColorCols.Properties.Resources._174;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Location = new System.Drawing.Point(68, 145);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(30, 30);
            this.pictureBox2.TabIndex = 13;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.itemMenuReiniciar_Click);
            // 
            // frmGame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::ColorCols.Properties.Resources.Fundo;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(490, 490);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pbSound);
            this.Controls.Add(this.btnFechar);
            this.Controls.Add(this.qdrDados3);
            this.Controls.Add(this.qdrDados2);
            this.Controls.Add(this.lblInfPontos);
            this.Controls.Add(this.qdrDados1);
            this.Controls.Add(this.lblInfPrxPeca);
            this.Controls.Add(this.lblInfNivel);
            this.Controls.Add(this.pnlJogo);
            this.Controls.Add(this.label1);
            this.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmGame";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ColorCols";
            this.TransparencyKey = System.Drawing.Color.White;
            this.Load += new System.EventHandler(this.frmGame_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmGame_MouseMove);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmGame_KeyDown);
            this.pnlJogo.ResumeLayout(false);
            this.pnlJogo.PerformLayout();
            this.qdrDados3.ResumeLayout(false);
            this.qdrDados2.ResumeLayout(false);
            this.qdrDados1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlJogo;
        private System.Windows.Forms.Panel btnFechar;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblInfPontos;
        private System.Windows.Forms.Label lblInfNivel;
        private System.Windows.Forms.Label lblInfPrxPeca;
        private System.Windows.Forms.Panel qdrDados1;
        private System.Windows.Forms.Panel qdrDados2;
        private System.Windows.Forms.Panel qdrDados3;
        private System.Windows.Forms.Timer tmJogo;
        private System.Windows.Forms.Label lblNivel;
        private System.Windows.Forms.Label lblPrxPeca3;
        private System.Windows.Forms.Label lblPrxPeca2;
        private System.Windows.Forms.Label lblPrxPeca1;
        private System.Windows.Forms.Label lblGameOver;
        private System.Windows.Forms.Label lbProximoNivel;
        private System.Windows.Forms.Label lblPontos;
        private System.Windows.Forms.PictureBox pbSound;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
    }
}
