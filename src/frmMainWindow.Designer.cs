namespace Mongaba
{
    partial class frmMainWindow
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.arquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.ferramentasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.ajudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.grpGroup = new System.Windows.Forms.GroupBox();
            this.lblIp = new System.Windows.Forms.Label();
            this.cmbIp = new System.Windows.Forms.ComboBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.btnCreateGroup = new System.Windows.Forms.Button();
            this.lstGroups = new System.Windows.Forms.ListBox();
            this.btnFindGroups = new System.Windows.Forms.Button();
            this.btnJoinGroup = new System.Windows.Forms.Button();
            this.lblUsers = new System.Windows.Forms.Label();
            this.lstUsers = new System.Windows.Forms.ListBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.bgwFindGroups = new System.ComponentModel.BackgroundWorker();
            this.msMain.SuspendLayout();
            this.grpGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMain
            // 
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.arquivoToolStripMenuItem,
            this.ferramentasToolStripMenuItem,
            this.ajudaToolStripMenuItem});
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(414, 24);
            this.msMain.TabIndex = 0;
            this.msMain.Text = "menuStrip1";
            // 
            // arquivoToolStripMenuItem
            // 
            this.arquivoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmExit});
            this.arquivoToolStripMenuItem.Name = "arquivoToolStripMenuItem";
            this.arquivoToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.arquivoToolStripMenuItem.Text = "Arquivo";
            // 
            // tsmExit
            // 
            this.tsmExit.Name = "tsmExit";
            this.tsmExit.Size = new System.Drawing.Size(152, 22);
            this.tsmExit.Text = "Sair";
            this.tsmExit.Click += new System.EventHandler(this.tsmExit_Click);
            // 
            // ferramentasToolStripMenuItem
            // 
            this.ferramentasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDebug});
            this.ferramentasToolStripMenuItem.Name = "ferramentasToolStripMenuItem";
            this.ferramentasToolStripMenuItem.Size = new System.Drawing.Size(84, 20);
            this.ferramentasToolStripMenuItem.Text = "Ferramentas";
            // 
            // tsmDebug
            // 
            this.tsmDebug.Name = "tsmDebug";
            this.tsmDebug.Size = new System.Drawing.Size(193, 22);
            this.tsmDebug.Text = "Console de depuração";
            this.tsmDebug.Click += new System.EventHandler(this.tsmDebug_Click);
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
            this.tsmAbout.Size = new System.Drawing.Size(168, 22);
            this.tsmAbout.Text = "Sobre o Mongaba";
            this.tsmAbout.Click += new System.EventHandler(this.tsmAbout_Click);
            // 
            // grpGroup
            // 
            this.grpGroup.Controls.Add(this.lblIp);
            this.grpGroup.Controls.Add(this.cmbIp);
            this.grpGroup.Controls.Add(this.lblUserName);
            this.grpGroup.Controls.Add(this.txtUserName);
            this.grpGroup.Controls.Add(this.lblGroupName);
            this.grpGroup.Controls.Add(this.txtGroupName);
            this.grpGroup.Controls.Add(this.btnCreateGroup);
            this.grpGroup.Controls.Add(this.lstGroups);
            this.grpGroup.Controls.Add(this.btnFindGroups);
            this.grpGroup.Controls.Add(this.btnJoinGroup);
            this.grpGroup.Location = new System.Drawing.Point(12, 30);
            this.grpGroup.Name = "grpGroup";
            this.grpGroup.Size = new System.Drawing.Size(390, 215);
            this.grpGroup.TabIndex = 1;
            this.grpGroup.TabStop = false;
            this.grpGroup.Text = "Grupo";
            // 
            // lblIp
            // 
            this.lblIp.AutoSize = true;
            this.lblIp.Location = new System.Drawing.Point(6, 22);
            this.lblIp.Name = "lblIp";
            this.lblIp.Size = new System.Drawing.Size(68, 13);
            this.lblIp.TabIndex = 0;
            this.lblIp.Text = "Endereço IP:";
            // 
            // cmbIp
            // 
            this.cmbIp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIp.Location = new System.Drawing.Point(110, 19);
            this.cmbIp.Name = "cmbIp";
            this.cmbIp.Size = new System.Drawing.Size(270, 21);
            this.cmbIp.TabIndex = 1;
            this.cmbIp.SelectedIndexChanged += new System.EventHandler(this.cmbIp_SelectedIndexChanged);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(6, 49);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(90, 13);
            this.lblUserName.TabIndex = 2;
            this.lblUserName.Text = "Nome de usuário:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(110, 46);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(270, 20);
            this.txtUserName.TabIndex = 3;
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.Location = new System.Drawing.Point(6, 75);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(83, 13);
            this.lblGroupName.TabIndex = 4;
            this.lblGroupName.Text = "Nome do grupo:";
            // 
            // txtGroupName
            // 
            this.txtGroupName.Location = new System.Drawing.Point(110, 72);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(170, 20);
            this.txtGroupName.TabIndex = 5;
            // 
            // btnCreateGroup
            // 
            this.btnCreateGroup.Location = new System.Drawing.Point(286, 70);
            this.btnCreateGroup.Name = "btnCreateGroup";
            this.btnCreateGroup.Size = new System.Drawing.Size(94, 23);
            this.btnCreateGroup.TabIndex = 6;
            this.btnCreateGroup.Text = "Criar grupo";
            this.btnCreateGroup.UseVisualStyleBackColor = true;
            this.btnCreateGroup.Click += new System.EventHandler(this.btnCreateGroup_Click);
            // 
            // lstGroups
            // 
            this.lstGroups.Location = new System.Drawing.Point(9, 101);
            this.lstGroups.Name = "lstGroups";
            this.lstGroups.Size = new System.Drawing.Size(371, 69);
            this.lstGroups.TabIndex = 7;
            // 
            // btnFindGroups
            // 
            this.btnFindGroups.Location = new System.Drawing.Point(9, 180);
            this.btnFindGroups.Name = "btnFindGroups";
            this.btnFindGroups.Size = new System.Drawing.Size(120, 23);
            this.btnFindGroups.TabIndex = 8;
            this.btnFindGroups.Text = "Procurar grupos";
            this.btnFindGroups.UseVisualStyleBackColor = true;
            this.btnFindGroups.Click += new System.EventHandler(this.btnFindGroups_Click);
            // 
            // btnJoinGroup
            // 
            this.btnJoinGroup.Location = new System.Drawing.Point(260, 180);
            this.btnJoinGroup.Name = "btnJoinGroup";
            this.btnJoinGroup.Size = new System.Drawing.Size(120, 23);
            this.btnJoinGroup.TabIndex = 9;
            this.btnJoinGroup.Text = "Entrar no grupo";
            this.btnJoinGroup.UseVisualStyleBackColor = true;
            this.btnJoinGroup.Click += new System.EventHandler(this.btnJoinGroup_Click);
            // 
            // lblUsers
            // 
            this.lblUsers.AutoSize = true;
            this.lblUsers.Location = new System.Drawing.Point(12, 253);
            this.lblUsers.Name = "lblUsers";
            this.lblUsers.Size = new System.Drawing.Size(97, 13);
            this.lblUsers.TabIndex = 2;
            this.lblUsers.Text = "Usuários do grupo:";
            // 
            // lstUsers
            // 
            this.lstUsers.Location = new System.Drawing.Point(12, 270);
            this.lstUsers.Name = "lstUsers";
            this.lstUsers.Size = new System.Drawing.Size(390, 147);
            this.lstUsers.TabIndex = 3;
            this.lstUsers.DoubleClick += new System.EventHandler(this.lstUsers_DoubleClick);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 425);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 4;
            // 
            // bgwFindGroups
            // 
            this.bgwFindGroups.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwFindGroups_DoWork);
            this.bgwFindGroups.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwFindGroups_RunWorkerCompleted);
            // 
            // frmMainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 447);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lstUsers);
            this.Controls.Add(this.lblUsers);
            this.Controls.Add(this.grpGroup);
            this.Controls.Add(this.msMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.msMain;
            this.MaximizeBox = false;
            this.Name = "frmMainWindow";
            this.Text = "Mongaba";
            this.Load += new System.EventHandler(this.frmMainWindow_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMainWindow_FormClosing);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.grpGroup.ResumeLayout(false);
            this.grpGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem arquivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmExit;
        private System.Windows.Forms.ToolStripMenuItem ferramentasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmDebug;
        private System.Windows.Forms.ToolStripMenuItem ajudaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmAbout;
        private System.Windows.Forms.GroupBox grpGroup;
        private System.Windows.Forms.Label lblIp;
        private System.Windows.Forms.ComboBox cmbIp;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblGroupName;
        private System.Windows.Forms.TextBox txtGroupName;
        private System.Windows.Forms.Button btnCreateGroup;
        private System.Windows.Forms.ListBox lstGroups;
        private System.Windows.Forms.Button btnFindGroups;
        private System.Windows.Forms.Button btnJoinGroup;
        private System.Windows.Forms.Label lblUsers;
        private System.Windows.Forms.ListBox lstUsers;
        private System.Windows.Forms.Label lblStatus;
        private System.ComponentModel.BackgroundWorker bgwFindGroups;
    }
}
