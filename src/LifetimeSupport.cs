/*
 * Keeps one static list of windows shared program-wide; the constructor does nothing.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

class LifetimeSupport
{
		public static List<Window> window_list = new List<Window>();

		public LifetimeSupport()
		{
		}
}
