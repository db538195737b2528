using System;
using System.Windows.Forms;

namespace TableStructureCompare
{
    /// <summary>
    /// Shows the select dialog with the command-line arguments as table names, then prints what
    /// ShowDialog() returned and each selected name on its own line.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            using (SelectForm form = new SelectForm())
            {
                form.Items = args;
                Console.WriteLine(form.ShowDialog());
                foreach (string name in form.SelectedItems)
                {
                    Console.WriteLine(name);
                }
            }
        }
    }
}
