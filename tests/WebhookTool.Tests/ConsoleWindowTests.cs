/*
 * Puts the console window into a fixed style and position, then calls Program's three window
 * helpers in turn and checks each result against the window as Win32 reports it. Centring is
 * checked against the rectangle left after the style change, and widening against the centred
 * rectangle, so the asserts depend on this order of calls.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

namespace dradaTec.Tests
{
    public class ConsoleWindowTests
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT { public int Left, Top, Right, Bottom; }

        [DllImport("kernel32.dll")] private static extern IntPtr GetConsoleWindow();
        [DllImport("user32.dll")] private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")] private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll")] private static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);
        [DllImport("user32.dll")] private static extern bool SetWindowPos(IntPtr hWnd, IntPtr after, int x, int y, int cx, int cy, uint flags);
        [DllImport("user32.dll")] private static extern int GetSystemMetrics(int nIndex);

        [Fact]
        public void StyleLosesOnlyTheSizeboxAndTheWindowIsCentredAndWidened()
        {
            IntPtr window = GetConsoleWindow();
            // Index -16 is GWL_STYLE; the fixed start style includes the 0x00040000 bit, so the
            // expected style after the call is exactly 0x10CB0000.
            SetWindowLong(window, -16, 0x10CF0000);
            // Flags 0 apply both the position (10, 20) and the size 700 by 500, so the window
            // starts away from the centre.
            SetWindowPos(window, IntPtr.Zero, 10, 20, 700, 500, 0);

            Program.MakeConsoleNonResizable();
            Assert.Equal(0x10CF0000 & ~0x00040000, GetWindowLong(window, -16));

            Program.CenterConsoleWindow();
            GetWindowRect(window, out RECT centred);
            // Metrics 0 and 1 are the primary screen's width and height; on a 1920-wide screen a
            // 700-wide window should get Left = (1920 - 700) / 2 = 610, with integer division.
            Assert.Equal((GetSystemMetrics(0) - (centred.Right - centred.Left)) / 2, centred.Left);
            Assert.Equal((GetSystemMetrics(1) - (centred.Bottom - centred.Top)) / 2, centred.Top);

            Program.AdjustConsoleWidth(Program.DefaultWidthChange);
            GetWindowRect(window, out RECT widened);
            // Only the width may grow, by exactly DefaultWidthChange; the same Left and height
            // mean the window grows to the right.
            Assert.Equal(centred.Right - centred.Left + Program.DefaultWidthChange, widened.Right - widened.Left);
            Assert.Equal(centred.Left, widened.Left);
            Assert.Equal(centred.Bottom - centred.Top, widened.Bottom - widened.Top);
        }
    }
}
