namespace Gardatra.Windows.Forms
{
	using System;
	using System.Windows.Forms;
	using Gardatra.Windows.Forms.Interop;

	/// <summary>
	/// ControlColor Wrapper Class
	/// </summary>
	public sealed class ControlColor
	{
		private ControlColor()
		{
		}

		/// <summary>
		/// Returns a gray tones color from original color.
		/// </summary>
		/// <param name="color">A Color.</param>
		/// <returns>A Color.</returns>
		public static System.Drawing.Color Gray(System.Drawing.Color color)
		{
			// GetBrightness is in 0..1 and is applied equally to all three channels, for example
			// 0.5 gives 127 for R, G and B; alpha is kept.
			float bright = color.GetBrightness();
			return System.Drawing.Color.FromArgb(
				color.A,
				(byte)(bright * 255),
				(byte)(bright * 255),
				(byte)(bright * 255)
				);
		}

		/// <summary>
		/// Returns a color with specified brightness from original color.
		/// </summary>
		/// <param name="color">A Color.</param>
		/// <param name="brightness">A brightness of result color.</param>
		/// <returns></returns>
		public static System.Drawing.Color FromBrightness(System.Drawing.Color color, float brightness)
		{
			// Each channel is scaled by the ratio of the target brightness to the current one, for
			// example target 0.6 over current 0.3 doubles R, G and B; alpha is kept.
			float current = color.GetBrightness();
			if (current == 0f)
			{
				// Black has no hue to keep, so it becomes a gray of the target brightness.
				byte gray = (byte)Math.Min(255f, brightness * 255);
				return System.Drawing.Color.FromArgb(color.A, gray, gray, gray);
			}
			float c = brightness / current;
			return System.Drawing.Color.FromArgb(
				color.A,
				(byte)Math.Min(255f, color.R * c),
				(byte)Math.Min(255f, color.G * c),
				(byte)Math.Min(255f, color.B * c)
				);
		}

		/// <summary>
		/// Base Color
		/// </summary>
		public static readonly System.Drawing.Color Base = System.Drawing.SystemColors.Control;

		/// <summary>
		/// Background Color
		/// </summary>
		public static System.Drawing.Color Background
		{
			get
			{
				// Both tints are derived from Base and averaged per channel with alpha fixed at
				// 255, so the result lies between Light and LightLight, for example R 200 and 240
				// give 220.
				System.Drawing.Color light = System.Windows.Forms.ControlPaint.Light(Base);
				System.Drawing.Color lightLight = System.Windows.Forms.ControlPaint.LightLight(Base);
				return System.Drawing.Color.FromArgb(
					255,
					(byte)((light.R + lightLight.R) / 2),
					(byte)((light.G + lightLight.G) / 2),
					(byte)((light.B + lightLight.B) / 2)
					);
			}
		}

		/// <summary>
		/// Window Color
		/// </summary>
		public static readonly System.Drawing.Color Window = System.Drawing.SystemColors.Window;

		/// <summary>
		/// Gradient Fade 라이트
		/// </summary>
		public static readonly System.Drawing.Color FadeLight = Window;

		/// <summary>
		/// Gradient Fade 다크
		/// </summary>
		public static readonly System.Drawing.Color FadeDark = System.Windows.Forms.ControlPaint.Light(Base);

		/// <summary>
		/// Link text color
		/// </summary>
		public static readonly System.Drawing.Color Link = System.Drawing.Color.Blue;

		/// <summary>
		/// Gradient Border
		/// </summary>
		public static readonly System.Drawing.Color Border = System.Drawing.SystemColors.InactiveBorder;

		/// <summary>
		/// Gradient Selection
		/// </summary>
		public static readonly System.Drawing.Color Selection = System.Drawing.SystemColors.Highlight;

		/// <summary>
		/// Gradient Selection Background
		/// </summary>
		public static readonly System.Drawing.Color SelectionBackground = System.Drawing.Color.FromArgb(80, Selection);

		/// <summary>
		/// Menu 바 용 배경색
		/// </summary>
		public static System.Drawing.Color MenuBar
		{
			get
			{
				bool bFlatMenu = false;
				// When flat menus are on, the menu bar has its own system colour, which
				// SystemColors.Menu would not give.
				Win32.SystemParametersInfo(Win32.SYSTEMPARAMETERINFO.FLATMENU, 0, ref bFlatMenu, 0);
				if(bFlatMenu)
				{
					return FromColorRef(Win32.GetSysColor(Win32.SYSTEMCOLOR.MENUBAR));
				}
				else
				{
					return System.Drawing.SystemColors.Menu;
				}
			}
		}

		/// <summary>
		/// Menu Item 바 색상
		/// </summary>
		public static System.Drawing.Color MenuHighlight
		{
			get
			{
				bool bFlatMenu = false;
				// When flat menus are on, item highlighting uses the separate menu highlight
				// system colour instead of Highlight.
				Win32.SystemParametersInfo(Win32.SYSTEMPARAMETERINFO.FLATMENU, 0, ref bFlatMenu, 0);
				if(bFlatMenu)
				{
					return FromColorRef(Win32.GetSysColor(Win32.SYSTEMCOLOR.MENUHILIGHT));
				}
				else
				{
					return System.Drawing.SystemColors.Highlight;
				}
			}
		}

		/// <summary>
		/// ColorRef 타입을 .NET Color로 전환
		/// </summary>
		/// <param name="colorRef"></param>
		/// <returns></returns>
		private static System.Drawing.Color FromColorRef(System.Int32 colorRef)
		{
			// DWORD Is A 0x00BBGGRR Representation
			System.Int32 red = (colorRef & 0x000000FF);
			// COLORREF stores red in the low byte, so 0x00336699 gives red 0x99, green 0x66 and
			// blue 0x33.
			System.Int32 green = (colorRef & 0x0000FF00) >> 8;
			System.Int32 blue = (colorRef & 0x00FF0000) >> 16;

			// Create The Color And Return It To The Caller
			return System.Drawing.Color.FromArgb(red, green, blue);
		}

		/// <summary>
		/// Mixes two colors.
		/// </summary>
		/// <param name="color1">1st color.</param>
		/// <param name="color2">2nd color.</param>
		/// <returns>A Color Structure.</returns>
		public static System.Drawing.Color Mix(System.Drawing.Color color1, System.Drawing.Color color2)
		{
			// An equal blend: each channel is the average of the two inputs after rounding.
			return Mix(color1, color2, 0.5f);
		}

		/// <summary>
		/// Mixes two colors with specified levels ("1st color * 1st color level" + "2nd color * (1.0 - 1st color level)").
		/// </summary>
		/// <param name="color1">1st color.</param>
		/// <param name="color2">2nd color.</param>
		/// <param name="color1Level">Level of 1st color between 0.0 and 1.0. 2nd color level is calclurated (1.0 - color1Level).</param>
		/// <returns>A Color Structure.</returns>
		public static System.Drawing.Color Mix(System.Drawing.Color color1, System.Drawing.Color color2, float color1Level)
		{
			// Levels outside 0..1 would give negative weights or sums above 255 that the byte
			// casts would wrap.
			if (color1Level < 0f || 1f < color1Level)
			{
				throw new ArgumentOutOfRangeException("color1Level");
			}

			System.Drawing.Color result;

			// The weights always add up to 1, for example level 0.25 with channels 200 and 100
			// gives 0.25*200 + 0.75*100 = 125.
			float color2Level = 1 - color1Level;
			result = System.Drawing.Color.FromArgb(
				(byte)System.Math.Round(color1.A * color1Level + color2.A * color2Level),
				(byte)System.Math.Round(color1.R * color1Level + color2.R * color2Level),
				(byte)System.Math.Round(color1.G * color1Level + color2.G * color2Level),
				(byte)System.Math.Round(color1.B * color1Level + color2.B * color2Level)
				);

			return result;
		}
	}
}
