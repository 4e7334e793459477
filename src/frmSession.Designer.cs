namespace Mongaba
{
    partial class frmSession
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtWriter = new System.Windows.Forms.TextBox();
            this.txtMessages = new System.Windows.Forms.TextBox();
            this.msSession = new System.Windows.Forms.MenuStrip();
            this.sessãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCloseSession = new System.Windows.Forms.ToolStripMenuItem();
            this.arquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSendFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ajudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSend = new System.Windows.Forms.Button();
            this.ofdSender = new System.Windows.Forms.OpenFileDialog();
            this.bgwSendMessage = new System.ComponentModel.BackgroundWorker();
            this.msSession.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtWriter
            // 
            this.txtWriter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWriter.Location = new System.Drawing.Point(13, 240);
            this.txtWriter.Multiline = true;
            this.txtWriter.Name = "txtWriter";
            this.txtWriter.Size = new System.Drawing.Size(503, 124);
            this.txtWriter.TabIndex = 0;
            this.txtWriter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtWriter_KeyUp);
            this.txtWriter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWriter_KeyPress);
            // 
            // txtMessages
            // 
            this.txtMessages.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtMessages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMessages.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtMessages.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtMessages.Location = new System.Drawing.Point(13, 42);
            this.txtMessages.Multiline = true;
            this.txtMessages.Name = "txtMessages";
            this.txtMessages.ReadOnly = true;
            this.txtMessages.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMessages.Size = new System.Drawing.Size(575, 192);
            this.txtMessages.TabIndex = 1;
            // 
            // msSession
            // 
            this.msSession.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sessãoToolStripMenuItem,
            this.arquivoToolStripMenuItem,
            this.ajudaToolStripMenuItem});
            this.msSession.Location = new System.Drawing.Point(0, 0);
            this.msSession.Name = "msSession";
            this.msSession.Size = new System.Drawing.Size(600, 24);
            this.msSession.TabIndex = 2;
            this.msSession.Text = "menuStrip1";
            // 
            // sessãoToolStripMenuItem
            // 
            this.sessãoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmCloseSession});
            this.sessãoToolStripMenuItem.Name = "sessãoToolStripMenuItem";
            this.sessãoToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.sessãoToolStripMenuItem.Text = "Sessão";
            // 
            // tsmCloseSession
            // 
            this.tsmCloseSession.Name = "tsmCloseSession";
            this.tsmCloseSession.Size = new System.Drawing.Size(152, 22);
            this.tsmCloseSession.Text = "&Encerrar";
            this.tsmCloseSession.Click += new System.EventHandler(this.tsmCloseSession_Click);
            // 
            // arquivoToolStripMenuItem
            // 
            this.arquivoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSendFile});
            this.arquivoToolStripMenuItem.Name = "arquivoToolStripMenuItem";
            this.arquivoToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.arquivoToolStripMenuItem.Text = "Arquivo";
            // 
            // tsmSendFile
            // 
            this.tsmSendFile.Name = "tsmSendFile";
            this.tsmSendFile.Size = new System.Drawing.Size(152, 22);
            this.tsmSendFile.Text = "Enviar...";
            this.tsmSendFile.Click += new System.EventHandler(this.tsmSendFile_Click);
            // 
            // ajudaToolStripMenuItem
            // 
            this.ajudaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAbout});
            this.ajudaToolStripMenuItem.Name = "ajudaToolStripMenuItem";
            this.ajudaToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.ajudaToolStripMenuItem.Text = "Ajuda";
            // 
            // tsmAbout
            // 
            this.tsmAbout.Name = "tsmAbout";
            this.tsmAbout.Size = new System.Drawing.Size(177, 22);
            this.tsmAbout.Text = "Sobre o mongaba...";
            this.tsmAbout.Click += new System.EventHandler(this.tsmAbout_Click);
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(522, 240);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(66, 124);
            this.btnSend.TabIndex = 3;
            this.btnSend.Text = "Enviar";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // ofdSender
            // 
            this.ofdSender.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdSender_FileOk);
            // 
            // bgwSendMessage
            // 
            this.bgwSendMessage.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwSendMessage_DoWork);
            this.bgwSendMessage.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwSendMessage_RunWorkerCompleted);
            // 
            // frmSession
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 376);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.txtMessages);
            this.Controls.Add(this.txtWriter);
            this.Controls.Add(this.msSession);
            this.ForeColor = System.Drawing.SystemColors.InfoText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.msSession;
            this.MaximizeBox = false;
            this.Name = "frmSession";
            this.Text = "FormSession";
            this.Shown += new System.EventHandler(this.frmSession_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmSession_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmSession_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSession_FormClosing);
            this.msSession.ResumeLayout(false);
            this.msSession.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtWriter;
        private System.Windows.Forms.TextBox txtMessages;
        private System.Windows.Forms.MenuStrip msSession;
        private System.Windows.Forms.ToolStripMenuItem sessãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmCloseSession;
        private System.Windows.Forms.ToolStripMenuItem arquivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmSendFile;
        private System.Windows.Forms.ToolStripMenuItem ajudaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmAbout;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.OpenFileDialog ofdSender;
        private System.ComponentModel.BackgroundWorker bgwSendMessage;
    }
}
