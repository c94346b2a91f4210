namespace IxtaVik
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Brings an already running copy of this program to the front.
    /// </summary>
    public static class TzCheckInstance
    {
        #region Dll Import
        private const int SW_RESTORE = 9;

        [DllImport("User32.dll")]
        static extern int SetForegroundWindow(IntPtr hWnd);

        [DllImport("User32.dll")]
        static extern bool IsIconic(IntPtr hWnd);

        [DllImport("User32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        #endregion Dll Import

        #region Methods
        /// <summary>
        /// Activates another running instance of the same executable, if there is one
        /// </summary>
        /// <param name="name">The process name will be searched</param>
        /// <returns>Is the instance found</returns>
        public static bool InstanceActivate(string name)
        {
            Process current = Process.GetCurrentProcess();
            Process[] procs = Process.GetProcessesByName(name);
            foreach (Process p in procs)
            {
                // Matches on the full executable path, so a different program that shares the
                // process name is ignored. Processes this one may not inspect are skipped.
                if (p.Id != current.Id && ModulePath(p) == current.MainModule.FileName)
                {
                    // A minimized window is restored. Any other window is only brought to the
                    // front.
                    if (IsIconic(p.MainWindowHandle))
                    {
                        ShowWindow(p.MainWindowHandle, SW_RESTORE);
                    }
                    else
                    {
                        SetForegroundWindow(p.MainWindowHandle);
                    }
                    return true;
                }
            }

            return false;
        }

        private static string ModulePath(Process p)
        {
            try
            {
                return p.MainModule.FileName;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }




        #endregion
    }

    public struct InstanceInfo
    {
        public string Name;
        public bool IsLocal;
        public InstanceInfo(string name, bool isLocal)
        {
            Name = name;
            IsLocal = isLocal;
        }
        public override string ToString()
        {
            return Name;
        }
    }
}
