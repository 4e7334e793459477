namespace Mongaba
{
    partial class frmDebug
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
            this.txtDebug = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.arquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mbpExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mbpOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mbpAutoScroll = new System.Windows.Forms.ToolStripMenuItem();
            this.mbpPauseDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.mbpClear = new System.Windows.Forms.ToolStripMenuItem();
            this.ajudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mbpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.lblAddress = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDebug
            // 
            this.txtDebug.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtDebug.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDebug.Location = new System.Drawing.Point(12, 52);
            this.txtDebug.Multiline = true;
            this.txtDebug.Name = "txtDebug";
            this.txtDebug.ReadOnly = true;
            this.txtDebug.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDebug.Size = new System.Drawing.Size(491, 354);
            this.txtDebug.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.arquivoToolStripMenuItem,
            this.mbpOptions,
            this.ajudaToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(515, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // arquivoToolStripMenuItem
            // 
            this.arquivoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mbpExit});
            this.arquivoToolStripMenuItem.Name = "arquivoToolStripMenuItem";
            this.arquivoToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.arquivoToolStripMenuItem.Text = "Arquivo";
            // 
            // mbpExit
            // 
            this.mbpExit.Name = "mbpExit";
            this.mbpExit.Size = new System.Drawing.Size(93, 22);
            this.mbpExit.Text = "Sair";
            this.mbpExit.Click += new System.EventHandler(this.mbpExit_Click);
            // 
            // mbpOptions
            // 
            this.mbpOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mbpAutoScroll,
            this.mbpPauseDebug,
            this.mbpClear});
            this.mbpOptions.Name = "mbpOptions";
            this.mbpOptions.Size = new System.Drawing.Size(59, 20);
            this.mbpOptions.Text = "Opções";
            // 
            // mbpAutoScroll
            // 
            this.mbpAutoScroll.Checked = true;
            this.mbpAutoScroll.CheckOnClick = true;
            this.mbpAutoScroll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mbpAutoScroll.Name = "mbpAutoScroll";
            this.mbpAutoScroll.Size = new System.Drawing.Size(168, 22);
            this.mbpAutoScroll.Text = "Auto-rolagem";
            this.mbpAutoScroll.CheckedChanged += new System.EventHandler(this.mbpAutoScroll_CheckedChanged);
            // 
            // mbpPauseDebug
            // 
            this.mbpPauseDebug.CheckOnClick = true;
            this.mbpPauseDebug.Name = "mbpPauseDebug";
            this.mbpPauseDebug.Size = new System.Drawing.Size(168, 22);
            this.mbpPauseDebug.Text = "Pausar depuração";
            this.mbpPauseDebug.CheckedChanged += new System.EventHandler(this.mbpPauseDebug_CheckedChanged);
            // 
            // mbpClear
            // 
            this.mbpClear.Name = "mbpClear";
            this.mbpClear.Size = new System.Drawing.Size(168, 22);
            this.mbpClear.Text = "Limpar";
            this.mbpClear.Click += new System.EventHandler(this.mbpClear_Click);
            // 
            // ajudaToolStripMenuItem
            // 
            this.ajudaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mbpAbout});
            this.ajudaToolStripMenuItem.Name = "ajudaToolStripMenuItem";
            this.ajudaToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.ajudaToolStripMenuItem.Text = "Ajuda";
            // 
            // mbpAbout
            // 
            this.mbpAbout.Name = "mbpAbout";
            this.mbpAbout.Size = new System.Drawing.Size(168, 22);
            this.mbpAbout.Text = "Sobre o Mongaba";
            this.mbpAbout.Click += new System.EventHandler(this.mbpAbout_Click);
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(13, 28);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(0, 13);
            this.lblAddress.TabIndex = 2;
            // 
            // frmDebug
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 418);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.txtDebug);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "frmDebug";
            this.Text = "Console de depuração do Mongaba";
            this.Shown += new System.EventHandler(this.frmDebug_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDebug_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtDebug;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem arquivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mbpExit;
        private System.Windows.Forms.ToolStripMenuItem mbpOptions;
        private System.Windows.Forms.ToolStripMenuItem mbpAutoScroll;
        private System.Windows.Forms.ToolStripMenuItem ajudaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mbpAbout;
        private System.Windows.Forms.ToolStripMenuItem mbpPauseDebug;
        private System.Windows.Forms.ToolStripMenuItem mbpClear;
        private System.Windows.Forms.Label lblAddress;
    }
}
