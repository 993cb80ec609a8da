/*
 * Maps the operating system's bitness onto the WebDriverManager Architecture value, so a caller
 * can choose a matching driver build.
 */
using System;
using WebDriverManager.Helpers;

namespace JALVIVIK.Packages.WebManager.Helpers
{
    public static class ArchitectureHelper
    {
        public static Architecture GetArchitecture()
        {
            // This checks the operating system, not the running process, so a 32-bit process on a
            // 64-bit OS still gets X64.
            if (!Environment.Is64BitOperatingSystem)
            {
                return Architecture.X32;
            }

            return Architecture.X64;
        }
    }
}
