using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Drareno.WinShell
{
	/// <summary>
	/// How a control frame is painted.
	/// </summary>
	public enum DrawState
	{
		Normal,
		Hot,
		Disable
	}

	/// <summary>
	/// Win32 rectangle (screen coordinates for window rectangles).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}

	/// <summary>
	/// The user32 calls the controls use to paint over a window's non-client border. Where
	/// user32 is missing or answers nothing (Mono off Windows) the same results come from managed
	/// code: the control's bounds and a GDI+ device context of the window.
	/// </summary>
	public sealed class WindowsAPI
	{
		private static bool _native = true;
		private static Hashtable _graphics = new Hashtable();

		private WindowsAPI()
		{
		}

		[DllImport("user32.dll", EntryPoint = "GetWindowRect")]
		private static extern bool NativeGetWindowRect(IntPtr hWnd, ref RECT rect);

		[DllImport("user32.dll", EntryPoint = "GetWindowDC")]
		private static extern IntPtr NativeGetWindowDC(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "ReleaseDC")]
		private static extern int NativeReleaseDC(IntPtr hWnd, IntPtr hDC);

		public static bool GetWindowRect(IntPtr hWnd, ref RECT rect)
		{
			if (_native)
			{
				try
				{
					if (NativeGetWindowRect(hWnd, ref rect))
						return true;
				}
				catch (DllNotFoundException) { _native = false; }
				catch (EntryPointNotFoundException) { _native = false; }
			}
			Control c = Control.FromHandle(hWnd);
			if (c == null)
				return false;
			Rectangle r = c.Parent != null ? c.Parent.RectangleToScreen(c.Bounds) : c.Bounds;
			rect.left = r.Left;
			rect.top = r.Top;
			rect.right = r.Right;
			rect.bottom = r.Bottom;
			return true;
		}

		public static IntPtr GetWindowDC(IntPtr hWnd)
		{
			if (_native)
			{
				try
				{
					IntPtr dc = NativeGetWindowDC(hWnd);
					if (dc != IntPtr.Zero)
						return dc;
				}
				catch (DllNotFoundException) { _native = false; }
				catch (EntryPointNotFoundException) { _native = false; }
			}
			Graphics g = Graphics.FromHwnd(hWnd);
			IntPtr hdc = g.GetHdc();
			lock (_graphics)
				_graphics[hdc] = g;
			return hdc;
		}

		public static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
		{
			Graphics g;
			lock (_graphics)
			{
				g = (Graphics)_graphics[hDC];
				_graphics.Remove(hDC);
			}
			if (g != null)
			{
				g.ReleaseHdc(hDC);
				g.Dispose();
				return 1;
			}
			return NativeReleaseDC(hWnd, hDC);
		}
	}

	/// <summary>
	/// Text measuring for owner-drawn controls.
	/// </summary>
	public sealed class MagicHelper
	{
		private MagicHelper()
		{
		}

		public static Size GetTextSize(Graphics g, string text, Font font)
		{
			SizeF size = g.MeasureString(text, font);
			return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
		}
	}
}
