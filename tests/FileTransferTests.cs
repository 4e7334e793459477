/*
 * Tests sending a file to this machine's own process, answering the dialogs on both sides. Each
 * test gets a fresh folder under the personal folder and a temporary source file; Dispose deletes
 * both after Ui.Reset. SendAndAccept writes a byte pattern, starts the send form, accepts the
 * transfer and picks the test folder in the folder browser. The tests then check the written copy,
 * the failure for an absent peer, and a cancel that deletes the partial file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mongaba.Core.DataContracts;
using Xunit;

namespace Mongaba.Tests
{
    /// <summary>
    /// A file sent to this machine's own process, the receiving side answered as its user would.
    /// </summary>
    public class FileTransferTests : IDisposable
    {
        /// <summary>
        /// The GUID makes the folder name unique, so the folder browser finds exactly one matching
        /// node.
        /// </summary>
        readonly string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "mongaba-" + Guid.NewGuid());
        readonly string source = Path.GetTempFileName();

        public FileTransferTests()
        {
            Directory.CreateDirectory(folder);
            frmMainWindow form = Ui.MainWindow();
            // Creating a group gives this machine a local process to receive the file.
            Ui.Run(() => form.CreateGroup("ana", "amigos"));
        }

        public void Dispose()
        {
            Ui.Reset();
            Directory.Delete(folder, true);
            File.Delete(source);
        }

        string Received
        {
            get { return Path.Combine(folder, "foto.bin"); }
        }

        frmFileTransfer SendAndAccept(int bytes)
        {
            // The bytes repeat 0 through 255; byte 300, for example, holds 44 (300 mod 256).
            File.WriteAllBytes(source, Enumerable.Range(0, bytes).Select(i => (byte)i).ToArray());
            ProcessContract self = frmMainWindow.LocalProcess.getContract();
            frmFileTransfer sender = Ui.Run(() => { var f = new frmFileTransfer(FileTransferMode.Send, self); f.SendFile(source, "foto.bin"); return f; });

            // The receiver's question; Yes accepts the file.
            Ui.Answer("Recebimento de arquivo", DialogResult.Yes);
            Form dialog = null;
            // Polls for up to 30 s for the folder browser, found by its title.
            Assert.True(Ui.WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Browse For Folder")) != null, 30));
            Ui.Run(() =>
            {
                TreeView tree = dialog.Controls.OfType<TreeView>().Single();
                // The Personal node under the first root, where the test folder was created.
                TreeNode personal = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Personal");
                personal.Expand();
                tree.SelectedNode = personal.Nodes.Cast<TreeNode>().Single(n => n.Text == Path.GetFileName(folder));
                dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            return sender;
        }

        [Fact]
        public void ASentFileIsWrittenInTheFolderTheReceiverChose()
        {
            // 300000 bytes, sent and accepted into the test folder.
            frmFileTransfer sender = SendAndAccept(300000);

            // Closes the result box, after which the send form is expected to dispose itself.
            Ui.Answer("", DialogResult.OK);
            Assert.True(Ui.WaitFor(() => sender.IsDisposed, 30));
            Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(Received));
            // The sent file is no longer held.
            using (File.Open(source, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
        }

        [Fact]
        public void AFileForAUserWhoLeftEndsWithTheError()
        {
            File.WriteAllBytes(source, new byte[100]);
            var gone = new ProcessContract { Id = "p", Address = "127.0.0.3", User = new UserContract { Name = "caio" } };
            frmFileTransfer sender = Ui.Run(() => { var f = new frmFileTransfer(FileTransferMode.Send, gone); f.SendFile(source, "foto.bin"); return f; });

            Ui.Answer("", DialogResult.OK);
            Assert.True(Ui.WaitFor(() => sender.IsDisposed, 30));
        }

        [Fact]
        public void ACancelFromTheSenderReachesTheReceiverWhichDeletesItsPartialFile()
        {
            // 3000000 bytes, ten times the other test, so the transfer is still running when
            // cancel is clicked.
            frmFileTransfer sender = SendAndAccept(3000000);
            // The partial file showing up means receiving has begun.
            Assert.True(Ui.WaitFor(() => File.Exists(Received), 30));

            // The click waits for its confirmation, so it is posted.
            Button cancel = Ui.Find<Button>(sender, "btnCancel");
            // BeginInvoke returns at once, leaving the test thread free to answer the confirmation
            // box.
            cancel.BeginInvoke(new MethodInvoker(cancel.PerformClick));
            Ui.Answer("Envio de arquivo", DialogResult.Yes);
            // The receiver's "Cancelado pelo usuário de origem" and the sender's result.
            Ui.Answer("", DialogResult.OK);
            Ui.Answer("", DialogResult.OK);

            // The receiver deletes its partial file once the cancel reaches it.
            Assert.True(Ui.WaitFor(() => !File.Exists(Received), 30));
        }
    }
}
