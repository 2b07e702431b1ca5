/*
 * Starts the application with the profile launcher window as its main form.
 */
using System;
using System.Windows.Forms;

namespace SeeStarter
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new ProfileStartForm());
        }
    }
}
