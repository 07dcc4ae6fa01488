/*
 * Calls the wheel handler from the tunnelling preview event, so the viewer scrolls before child
 * controls see the wheel.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace InstEdNET {
	internal class MyScrollViewer : ScrollViewer
	{
		public MyScrollViewer()
		{
		}

		protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
		{
			base.OnPreviewMouseWheel(e);
			this.OnMouseWheel(e);
		}
	}
}
