using System;
using System.Linq;
using System.Windows.Forms;
using Mongaba.Core;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using Mongaba.Core.Util;
using Mongaba.Core.Factory;

namespace Mongaba
{
    static class MongabaProgram
    {
        /// <summary>
        /// Frm criado para depurar erros e outras funções
        /// </summary>
        static frmDebug frmDebug = null;

        public static frmDebug Debug 
        {
            get 
            {
                // Created on first use. Every later caller gets the same form, so all Console
                // output goes to one window.
                if (frmDebug == null) 
                {
                    frmDebug = new frmDebug();
                }
                return frmDebug;
            }
        }

        /// <summary>
        /// Método que pega um processo em execução e traz o foco de volta para o mesmo.
        /// </summary>
        /// <param name="hWnd">Handle da janela que recebe o foco.</param>
        [DllImport("user32.dll")]
        public static extern IntPtr SetFocus(IntPtr hWnd);


        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main()
        {
            //Esse loop verifica se o processo de Mongaba já está em execução, caso afirmativo ele traz o foco
            //e fecha a instância.
            foreach (var process in Process.GetProcesses().Where(x => x.ProcessName == "Mongaba"))
                if (Process.GetCurrentProcess().Id != process.Id) // ignora o próprio processo
                {
                    // If another process named Mongaba is running, its window gets the focus and
                    // this instance returns before creating any window.
                    SetFocus(process.MainWindowHandle);
                    Application.Exit();
                    return;
                }

            // Both handlers are hooked before any form exists, because SetUnhandledExceptionMode
            // must be called before the first window is created.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // With CatchException, exceptions on the UI thread go to Application_ThreadException
            // instead of ending the process.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
           
            Application.EnableVisualStyles();
            // This must also run before the first window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            Control.CheckForIllegalCrossThreadCalls = false;

            // Redirects every Console.WriteLine in the process to the debug form. Reading Debug
            // here creates that form before the main window.
            Console.SetOut(MongabaProgram.Debug.OutputWriter);

            Application.Run(new frmMainWindow());
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception ex = (Exception)e.ExceptionObject;
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            catch
            { 
                // If even logging fails, the application is closed.
                Application.Exit();
            }
        }

        private static DialogResult ShowThreadExceptionDialog(string title, Exception e)
        {
            return DialogResult.Ignore;
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs t)
        {
            
            // Only logs the exception, so the UI keeps running after it.
            Console.WriteLine(t.Exception);
            Console.WriteLine(t.Exception);
        }

    }
}
