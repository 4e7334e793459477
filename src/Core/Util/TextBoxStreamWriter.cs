using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace Mongaba.Core.Util
{
    /// <summary>
    /// Escritor que redireciona o texto do console para uma TextBox.
    /// </summary>
    public class TextBoxStreamWriter : TextWriter
    {
        private TextBox _output = null;

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="output">TextBox que recebe o texto.</param>
        public TextBoxStreamWriter(TextBox output)
        {
            _output = output;
            // WinForms applies MaxLength only to typing, not to text set in code, so WriteLine
            // trims against this limit itself.
            _output.MaxLength = 30000;
        }

        /// <summary>
        /// Escreve uma linha com data e hora na TextBox, descartando linhas antigas quando o limite é atingido.
        /// </summary>
        /// <param name="value">Texto a ser escrito.</param>
        public override void WriteLine(string value)
        {
            // A line written by another thread is written by the TextBox's own thread.
            if (_output.InvokeRequired)
            {
                _output.BeginInvoke(new Action<string>(WriteLine), value);
                return;
            }
            base.WriteLine(value);
            if (!PauseDebug)
            {
                // Each entry is prefixed with the local date and time and ends with CRLF.
                string entry = string.Format("{0} - {1} \r\n", DateTime.Now, value);
                // Trims only when the new entry would push the text past the limit.
                if (entry.Length + _output.Text.Length > _output.MaxLength)
                {
                    int keptLines = 0;
                    int usedLength = 0;
                    foreach (string line in _output.Lines.Reverse())
                    {
                        // Counts lines from the newest, each with its line break, while they still
                        // fit with the new entry. With 50-character lines and a 100-character
                        // entry, 575 lines are counted.
                        if (line.Length + 2 + usedLength + entry.Length > _output.MaxLength)
                            break;
                        usedLength += line.Length + 2;
                        keptLines++;
                    }
                    // Keeps the newest keptLines lines and drops the oldest.
                    // Joined here as the Lines setter does on Windows: Mono's setter drops the last line break.
                    _output.Text = string.Join("\r\n", _output.Lines.Reverse().TakeWhile((line, index) => index < keptLines).Reverse().ToArray());
                }
                _output.AppendText(entry);
                if (AutoScroll)
                {
                    // Moves the caret to the end before scrolling to it.
                    _output.SelectionStart = _output.Text.Length;
                    _output.ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// Escreve uma linha em branco.
        /// </summary>
        public override void WriteLine()
        {
            base.WriteLine();
            // Blank lines skip both the pause check and the trimming.
            _output.AppendText("\r\n");
        }

        /// <summary>
        /// Limpa o texto da TextBox.
        /// </summary>
        public void Clear()
        {
            _output.Text = string.Empty;
        }

        /// <summary>
        /// Codificação do escritor.
        /// </summary>
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }

        /// <summary>
        /// Indica se a TextBox rola automaticamente até o fim.
        /// </summary>
        public bool AutoScroll { get; set; }

        /// <summary>
        /// Indica se a escrita está pausada.
        /// </summary>
        public bool PauseDebug { get; set; }
    }
}
