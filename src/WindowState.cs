/*
 * Serializable record of a window's state (normal, minimized or maximized), screen location and
 * visibility.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia
{
    [Serializable]
    internal class WindowState
    {
        public FormWindowState State { get; set; }
        public Point Location { get; set; }
        public bool Visible { get; set; }
    }
}
