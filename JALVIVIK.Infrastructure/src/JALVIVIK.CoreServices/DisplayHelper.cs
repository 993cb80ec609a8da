using System;
using System.Drawing;

namespace JALVIVIK.CoreServices
{
    /// <summary>
    /// The screen's scaling against the 96 DPI that layouts in pixels are drawn for.
    /// </summary>
    public static class DisplayHelper
    {
        public static float ScalingFactorX
        {
            get
            {
                using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return graphics.DpiX / 96f;
                }
            }
        }

        public static float ScalingFactorY
        {
            get
            {
                using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return graphics.DpiY / 96f;
                }
            }
        }
    }
}
