/*
 * Turns on visual styles and GDI text rendering, then runs the message loop with Form1 until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace HEX2MIF_Converter
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
