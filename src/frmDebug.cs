using Mongaba.Core.Util;
using System;
using System.Drawing;
using System.Windows.Forms;
using Mongaba.Core;

namespace Mongaba
{
    /// <summary>
    /// Frm de depuração que mostra o console do Mongaba.
    /// </summary>
    public partial class frmDebug : Form
    {
        private TextBoxStreamWriter outputWriter = null;

        /// <summary>
        /// Construtor
        /// </summary>
        public frmDebug()
        {
            InitializeComponent();
            // Built after InitializeComponent because it needs txtDebug to exist. From here on,
            // Console output written through this writer lands in the text box.
            OutputWriter = new TextBoxStreamWriter(txtDebug);
            // These copy the designer's starting check states (auto-scroll on, pause off), so the
            // writer matches the menu before any CheckedChanged event fires.
            OutputWriter.AutoScroll = mbpAutoScroll.Checked;
            OutputWriter.PauseDebug = mbpPauseDebug.Checked;

            //Sétando o ícone
            this.Icon = Mongaba.Properties.Resources.Mongaba;
        }

        public void WriteLine(string text) 
        {
            outputWriter.WriteLine(text);
        }

        /// <summary>
        /// Chama o frmAbout
        /// </summary>
        private void mbpAbout_Click(object sender, EventArgs e)
        {
            new frmAboutBox().Show();
        }

        /// <summary>
        /// Esconde o Frm e mantém as coisas rodando quando você quer fechar.
        /// </summary>
        private void frmDebug_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is turned into a hide. Closes caused by shutdown or
            // Application.Exit pass through, so the process can still end.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Evento para o menu item de Fechar
        /// </summary>
        private void mbpExit_Click(object sender, EventArgs e)
        {
            // Hides instead of closing, so the form and its writer stay alive to keep receiving
            // output.
            this.Hide();
        }

        /// <summary>
        /// PROPRIEDADE - OutputWriter
        /// </summary>
        public TextBoxStreamWriter OutputWriter
        {
            get { return outputWriter; }
            set { outputWriter = value; }
        }

        /// <summary>
        /// Autoscroll da txtBox
        /// </summary>
        private void mbpAutoScroll_CheckedChanged(object sender, EventArgs e)
        {
            OutputWriter.AutoScroll = mbpAutoScroll.Checked;
        }

        /// <summary>
        /// Evento de pausa da depuração
        /// </summary>
        private void mbpPauseDebug_CheckedChanged(object sender, EventArgs e)
        {
            OutputWriter.PauseDebug = mbpPauseDebug.Checked;
        }

        /// <summary>
        /// Evento que limpa o console de depuração
        /// </summary>
        private void mbpClear_Click(object sender, EventArgs e)
        {
            OutputWriter.Clear();
        }

        private void frmDebug_Shown(object sender, EventArgs e)
        {
            lblAddress.Text = Utilities.HostIp.ToString();
        }
    }
}
