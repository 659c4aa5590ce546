using System;
using System.Windows.Forms;

namespace CS_IFC_Export
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
