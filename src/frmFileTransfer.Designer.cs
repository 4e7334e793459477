namespace Mongaba
{
    partial class frmFileTransfer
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
            this.pgbTransfer = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.Label();
            this.fbdReceive = new System.Windows.Forms.FolderBrowserDialog();
            this.bgwSendFile = new System.ComponentModel.BackgroundWorker();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblFileLength = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pgbTransfer
            // 
            this.pgbTransfer.Location = new System.Drawing.Point(13, 13);
            this.pgbTransfer.Name = "pgbTransfer";
            this.pgbTransfer.Size = new System.Drawing.Size(426, 23);
            this.pgbTransfer.Step = 1;
            this.pgbTransfer.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbTransfer.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(364, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(13, 51);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(108, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Enviando o arquivo...";
            // 
            // bgwSendFile
            // 
            this.bgwSendFile.WorkerReportsProgress = true;
            this.bgwSendFile.WorkerSupportsCancellation = true;
            this.bgwSendFile.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgSendFile_DoWork);
            this.bgwSendFile.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgSendFile_RunWorkerCompleted);
            this.bgwSendFile.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgSendFile_ProgressChanged);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(13, 72);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(88, 13);
            this.lblFileName.TabIndex = 3;
            this.lblFileName.Text = "Nome do arquivo";
            // 
            // lblFileLength
            // 
            this.lblFileLength.AutoSize = true;
            this.lblFileLength.Location = new System.Drawing.Point(13, 93);
            this.lblFileLength.Name = "lblFileLength";
            this.lblFileLength.Size = new System.Drawing.Size(105, 13);
            this.lblFileLength.TabIndex = 4;
            this.lblFileLength.Text = "Tamanho do arquivo";
            // 
            // frmFileTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(451, 126);
            this.Controls.Add(this.lblFileLength);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pgbTransfer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmFileTransfer";
            this.Text = "Transferência de arquivos";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFileTransfer_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar pgbTransfer;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.FolderBrowserDialog fbdReceive;
        private System.ComponentModel.BackgroundWorker bgwSendFile;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label lblFileLength;
    }
}
