/*
 * Turns a left press followed by a move on one element into a WPF drag-and-drop of an object that
 * an IProvideDragObject supplies. The press records where it began. Once a move passes the system
 * drag distance with the button still down, the provider is asked for the object, and a null
 * answer means no drag. The mouse is captured for the whole blocking DoDragDrop call, which uses
 * the Move effect, and released afterwards.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace InstEdNET
{
    class DragDropStarter
    {
        FrameworkElement dragElement;
        /// <summary>
        /// True from a press until either a drag starts or a move arrives with the button up, so
        /// one press starts at most one drag.
        /// </summary>
        Boolean dragging = false;
        Boolean inDragDrop = false;
        Point dragStart;
        DataObject dataObject = null;
        IProvideDragObject _get_object;

        public DragDropStarter(FrameworkElement dragElement_p, IProvideDragObject get_object)
        {
            _get_object = get_object;

            this.dragElement = dragElement_p;
            dragElement.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(dragElement_MouseLeftButtonDown);
            dragElement.MouseMove += new MouseEventHandler(dragElement_MouseMove);
        }

        public void dragElement_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // While the element holds the mouse capture, as it does during a drag, a press does
            // not arm a new drag.
            if (!dragElement.IsMouseCaptured)
            {
                dragging = true;

                dragStart = e.GetPosition(dragElement);
            }
        }

        public void dragElement_MouseMove(object sender, MouseEventArgs e)
        {
            // A move with the button up ends a press that never became a drag.
            if (dragging == false || e.LeftButton != MouseButtonState.Pressed)
            {
                dragging = false;
                return;
            }

            Point p = e.GetPosition(dragElement);
            Double deltaH = Math.Abs(p.X - dragStart.X);
            Double deltaV = Math.Abs(p.Y - dragStart.Y);
            if (deltaH > SystemParameters.MinimumHorizontalDragDistance || deltaV > SystemParameters.MinimumVerticalDragDistance)
            {
                dragging = false;

                object ob = _get_object.GetDragObject(this, e);
                if (ob != null)
                {
                    dragElement.CaptureMouse();
                    inDragDrop = true;
                    DragDrop.DoDragDrop(dragElement, ob, DragDropEffects.Move);
                    inDragDrop = false;
                    dragElement.ReleaseMouseCapture();
                }
            }
        }

        public FrameworkElement StartingElement
        {
            get { return dragElement; }
        }
    }
}
