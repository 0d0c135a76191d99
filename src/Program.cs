namespace FFX_Enemy_Boss_Tool__PS2_
{
    static class Program
    {
        /// <summary>
        /// The program's start: runs the editor window.
        /// </summary>
        [System.STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new Form1());
        }
    }
}
