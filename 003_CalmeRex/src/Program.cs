/*
 * Starts the application by setting ProgramHub's executable, shared data and per-user data paths
 * and creating the per-user folder if needed. It then prepares Windows Forms and log4net and
 * routes unhandled exceptions to the log. A named global mutex lets only one instance run, and the
 * main form runs while that mutex is held. Any exception reaching Main is logged and, unless its
 * message is KNOWN_EXCEPTION, also shown in a message box.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Security.AccessControl;
using Microsoft.Win32;

using log4net;

using CalmeRex.Classes;
using CalmeRex.Classes.Utils;

//**********************************************************
/// <summary>
/// Entry Point class.
/// </summary>
namespace CalmeRex
{
  /// <summary>
  /// Entry Point class.
  /// </summary>
  static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main(String[] args) {

      var log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

      try {
        ProgramHub.PathEseguibile = Application.StartupPath;
        ProgramHub.PathApplicationData = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"Easy Scheme");
        ProgramHub.PathUserData = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), @"Easy Scheme");
        if (!Directory.Exists(ProgramHub.PathUserData))
        {
          Directory.CreateDirectory(ProgramHub.PathUserData);
        }

        // Both calls come before any window is created, which Windows Forms requires for them.
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        // Loads log4net settings from the application configuration; the three handlers below log
        // through it.
        log4net.Config.XmlConfigurator.Configure();

        System.Threading.Tasks.TaskScheduler.UnobservedTaskException += (sender, e) =>
        {
          log.Error(String.Format("Unhandled exception from {0}", sender), e.Exception);
        };

        AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
        {
          log.Error(String.Format("Unhandled exception from {0} {1}", sender, e.ExceptionObject));
        };

        Application.ThreadException += (sender, e) =>
        {
          log.Error(String.Format("Unhandled exception from {0} {1}", sender, e), e.Exception);
        };

        // only single instance allowed
        bool bCreatedNew;

        // Grants full control of the mutex to the Everyone group so that processes of other users
        // can open it too and see that an instance exists.
        MutexSecurity oSecurity = new MutexSecurity();
        oSecurity.AddAccessRule(new MutexAccessRule(
             new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null),
             MutexRights.FullControl, AccessControlType.Allow));

        // The Global prefix makes the name visible across sessions. bCreatedNew is false when
        // another process already created the mutex.
        using (Mutex oUIManager = new Mutex(false, @"Global\EasySchemeMutex", out bCreatedNew, oSecurity))
        {
          if (!bCreatedNew)
          {
            MessageBox.Show(@"Application is already running.", @"Easy scheme", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
          }

          // Runs the main form with the command-line arguments. The mutex is released when the
          // using block ends after the form closes.
          Application.Run(new MainForm(args));
        }

      }


      catch (Exception ex)
      {
        log.Error("Exception", ex);
        if (!ex.Message.Equals("KNOWN_EXCEPTION"))
        {
          try
          {
            // If the localized lookup itself throws, the nested catch shows a fixed English
            // message with the same error text.
            MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.UnexpectedError:testo") + "\n" + ex.Message,
              ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          catch (Exception)
          {
            MessageBox.Show("Unexpected error" + "\n" + ex.Message,
              ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
      }
    }
  }
}
