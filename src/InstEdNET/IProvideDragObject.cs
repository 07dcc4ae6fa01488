/*
 * Implementers return the object to drag, given the DragDropStarter and mouse event.
 */
using System.Windows.Input;

namespace InstEdNET {
	internal interface IProvideDragObject
	{
		object GetDragObject(DragDropStarter sender, MouseEventArgs e);
	}
}
