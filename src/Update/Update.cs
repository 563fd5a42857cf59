/*
 * Applies pending updates to an application's files after that application has exited, then
 * restarts it. When started with the single argument "tv" it waits, then for each of five files
 * looks for a copy ending in ".new" beside its own executable. If found, it copies that copy over
 * the live file, deletes the ".new" copy and counts the success. The first failure sets a flag
 * that stops the two later DLL copies and, once all steps have run, triggers removal of every
 * leftover ".new" file. It ends by showing a result message and starting the main executable
 * again, or exits silently when nothing was updated.
 */
using System;

using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace Update
{
    /// <summary>
    /// Holds only the entry point; all state lives in locals of Main.
    /// </summary>
    public class Update
    {
        /// <summary>
        /// STAThread is needed because Main shows Windows Forms message boxes.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Set by any failed copy; read by the export and importmanager steps, the cleanup
            // block and the final message.
            bool FailedFileUpdate = false;
            string[] Arguments = Environment.GetCommandLineArgs();
            // Any run other than exactly one argument equal to "tv" only shows an information box
            // and exits, so starting the program by hand changes no files. GetCommandLineArgs puts
            // the executable path at index 0, hence the expected length of 2.
            if ((Arguments.Length != 2) || (Arguments.Length == 2 && Arguments[1] != "tv")) {
                MessageBox.Show("This file is used by garrino Check Tool for Microsoft Dynamics NAV.", "garrino Check Tool for Microsoft Dynamics NAV", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //just wait 4 seconds, maybe the main program has not ended yet...
            Thread.Sleep(4000);
            // PathEnd is the index of the last separator, so Substring(0, PathEnd) is the
            // executable's folder without a trailing separator; every path below is built from it.
            // Example: for C:\App\Update.exe, PathEnd is 6 and the folder is C:\App.
            int PathEnd = Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar);
            // The program that is restarted at the end; it must sit in the same folder as this
            // executable.
            string targetfile = Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "garrino Check Tool.exe";

            // Counts copies that went through; the success message and restart depend on it being
            // above zero.
            int UpdateSuccessful = 0;
            string sourcefile = Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "checker.dll.new";
            string destinationfile = Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "checker.dll";
            // A missing ".new" file is not an error; the step is just skipped.
            if (File.Exists(sourcefile)) {
                try {
                    // Overwrite is true so the existing file is replaced; the ".new" file is
                    // deleted only after the copy returns, so a failed copy leaves it for the
                    // cleanup block.
                    File.Copy(sourcefile, destinationfile, true);
                    File.Delete(sourcefile);
                    UpdateSuccessful++;
                } catch (Exception e) {
                    FailedFileUpdate = true;
                    MessageBox.Show(e.Message, "garrino Check Tool for Microsoft Dynamics NAV", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // It is important that the main dll is updated first

            // update export.dll
            sourcefile = Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "export.dll.new";
            destinationfile = Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "export.dll";
            // Skipped once an earlier step failed, so export.dll is not replaced if checker.dll
            // could not be.
            if (File.Exists(sourcefile) && ! FailedFileUpdate) {
                try {
                    File.Copy(sourcefile, destinationfile, true);
                    File.Delete(sourcefile);
                    UpdateSuccessful++;
                } catch (Exception e) {
                    FailedFileUpdate = true;
                    MessageBox.Show(e.Message, "garrino Check Tool for Microsoft Dynamics NAV", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // update importmanager.dll
            sourcefile = Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "importmanager.dll.new";
            destinationfile = Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "importmanager.dll";
            // Same guard: a failure on checker.dll or export.dll leaves importmanager.dll
            // unchanged.
            if (File.Exists(sourcefile) && ! FailedFileUpdate) {
                try {
                    File.Copy(sourcefile, destinationfile, true);
                    File.Delete(sourcefile);
                    UpdateSuccessful++;
                } catch (Exception e) {
                    FailedFileUpdate = true;
                    MessageBox.Show(e.Message, "garrino Check Tool for Microsoft Dynamics NAV", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // update garrino Check Tool.chm
            sourcefile = Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "garrino Check Tool.chm.new";
            destinationfile = Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "garrino Check Tool.chm";
            // Unlike the DLL steps this one has no FailedFileUpdate guard, so it runs even after
            // an earlier failure.
            if (File.Exists(sourcefile)) {
                try {
                    // The creation time is read before the copy because the source is deleted
                    // right after; File.Copy gives the destination its own creation time, so it is
                    // set back afterwards.
                    DateTime CurrentCreationTime = File.GetCreationTime(sourcefile);
                    File.Copy(sourcefile, destinationfile, true);
                    File.Delete(sourcefile);
                    File.SetCreationTime(destinationfile, CurrentCreationTime); // keep the creation time of the downloaded file
                    UpdateSuccessful++;
                } catch (Exception e) {
                    FailedFileUpdate = true;
                    MessageBox.Show(e.Message, "garrino Check Tool for Microsoft Dynamics NAV", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // update errorlist.xml in Languages\ENU\ sub-folder
            sourcefile = Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "errorlist.xml.new";
            // The target is in the Languages\ENU subfolder, while the ".new" file sits beside the
            // executable. Path.Combine joins the three parts with the platform separator; if that
            // subfolder is missing, Copy throws and the run counts as failed.
            destinationfile = Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + Path.Combine("Languages", "ENU", "errorlist.xml") ;
            if (File.Exists(sourcefile)) {
                try {
                    DateTime CurrentCreationTime = File.GetCreationTime(sourcefile);
                    File.Copy(sourcefile, destinationfile, true);
                    File.Delete(sourcefile);
                    File.SetCreationTime(destinationfile, CurrentCreationTime); // keep the creation time of the downloaded file
                    UpdateSuccessful++;
                } catch (Exception e) {
                    FailedFileUpdate = true;
                    MessageBox.Show(e.Message, "garrino Check Tool for Microsoft Dynamics NAV", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // delete possible downlaoded but not updated files
            if (FailedFileUpdate) {
                // Each delete has its own try so one locked file does not stop removal of the
                // others; errors here are ignored.
                try {
                    if (File.Exists(Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "export.dll.new")) {
                        File.Delete(Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "export.dll.new");
                    }
                } catch (Exception) { ;} // No need to inform user
                try {
                    if (File.Exists(Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "importmanager.dll.new")) {
                        File.Delete(Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "importmanager.dll.new");
                    }
                } catch (Exception) { ;} // No need to inform user
                try {
                    if (File.Exists(Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "checker.dll.new")) {
                        File.Delete(Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "checker.dll.new");
                    }
                } catch (Exception) { ;} // No need to inform user
                try {
                    if (File.Exists(Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "garrino Check Tool.chm.new")) {
                        File.Delete(Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "garrino Check Tool.chm.new");
                    }
                } catch (Exception) { ;} // No need to inform user
                try {
                    if (File.Exists(Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "errorlist.xml.new")) {
                        File.Delete(Application.ExecutablePath.Substring(0, PathEnd) + Path.DirectorySeparatorChar + "errorlist.xml.new");
                    }
                } catch (Exception) { ;} // No need to inform user
            }

            // On failure the main program is still started, after telling the user to download
            // again.
            if (FailedFileUpdate) {
                MessageBox.Show("Update failed, please download again using garrino Check Tool for Microsoft Dynamics NAV.", "garrino Check Tool for Microsoft Dynamics NAV", MessageBoxButtons.OK, MessageBoxIcon.Warning);            
                Process.Start(targetfile);
            }
            else {
                // With no failure and no ".new" files found, nothing is shown or started and the
                // updater just exits.
                if (UpdateSuccessful > 0) {    
                    MessageBox.Show("Application sucessfully updated.", "garrino Check Tool for Microsoft Dynamics NAV", MessageBoxButtons.OK, MessageBoxIcon.Information);            
                    // now restart the application
                    Process.Start(targetfile);
                }
            }
        }
    }
}
