/*
 * Starts the main MDI window only when a registration check, found by reflection in the MR
 * assembly, returns true; any other outcome shows a message and exits.
 */
using System;
using System.Windows.Forms;


namespace BriraVex
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The catch also covers Application.Run, so an exception escaping the main window
            // shows the registration message.
            try
            {
               // If the type cannot be loaded, GetType returns null and the next line throws,
               // which lands in the catch.
               Type t = Type.GetType("MachineRegister.Registration,MR");
                System.Reflection.MethodInfo m = t.GetMethod("IsRegistered");
                object ro = m.Invoke(null, new object[] { "QualalinERP" });
                Boolean r = (Boolean)ro;
                    if (r == true)
                    {
                        Application.Run(new MDI());
                    }
                    else
                    {
                        MessageBox.Show("failed");
                        Application.Exit();
                        return;
                    }
            }
            catch (Exception e)
            {
                MessageBox.Show("Registration failed");
                Application.Exit();
            }
        }
    }
}
