/*
 * Starts the Windows Forms application with at most one running instance: a named mutex stops a
 * second launch, and only the first command-line argument, if any, is passed to the main form.
 */
using System;
using System.Windows.Forms;
using System.Threading;

internal static class AppStarter
{
    [STAThread]
    static void Main(string[] args)
    {
        //Process 가 존재하는지 확인
        instanceMutex = new Mutex(false, AppInfo.AppTitle);
        // The zero timeout means no waiting: if another process already owns the mutex, the user
        // is warned and this process exits.
        if (!instanceMutex.WaitOne(0, false))
        {
            ErrorReporter.ShowWarning(AppInfo.AppTitle + ResourceStrings.cld(1387456566));
            return;
        }
        string startArg = null;
        // The loop takes the first argument and then breaks, so any further arguments are ignored.
        foreach (string arg in args)
        {
            Console.WriteLine(arg);
            startArg = arg;
            break;
        }
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        if (startArg == null)
        {
            Application.Run(new MainForm());
        }
        else
        {
            Application.Run(new MainForm(startArg));
        }
    }

    /// <summary>
    /// Kept in a static field so the mutex stays referenced while the application runs.
    /// </summary>
    private static Mutex instanceMutex;
}
