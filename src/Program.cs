/*
 * Runs the Windows Forms message loop with a new ConvertForm as its main window.
 */
using System;
using System.Windows.Forms;

namespace velrovia
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new ConvertForm());
        }
    }
}
