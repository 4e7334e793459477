using System;
using System.Reflection;
using System.Windows.Forms;

namespace Mongaba
{
    /// <summary>
    /// Tela com o nome e a versão do Mongaba.
    /// </summary>
    internal partial class frmAboutBox : Form
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public frmAboutBox()
        {
            InitializeComponent();
            this.Icon = Mongaba.Properties.Resources.Mongaba;

            //Nome e versão lidos do próprio assembly
            Assembly assembly = typeof(frmAboutBox).Assembly;
            string product = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            this.Text = String.Format("Sobre o {0}", product);
            lblProductName.Text = product;
            lblVersion.Text = String.Format("Versão {0}", assembly.GetName().Version);
        }

        /// <summary>
        /// Fecha a tela.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
