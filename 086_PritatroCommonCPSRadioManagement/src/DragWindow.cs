using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;


namespace Pritatro.CommonCPS.RadioManagement.Controls
{
	/// <summary>
	/// Topmost, click-through preview window that follows the global mouse position during a drag
	/// and closes on the next left button release seen by the mouse hook.
	/// </summary>
	public class DragWindow : Window
	{
		readonly DispatcherTimer timer;

		public DragWindow(Visual dragItem)
		{
			Helpers.SetWindowAsTransparent(this);
			WindowStyle = WindowStyle.None;
			AllowsTransparency = true;
			AllowDrop = false;

			Background = null;
			IsHitTestVisible = false;//Since this window mainly does something using animation
			SizeToContent = SizeToContent.WidthAndHeight;
			Topmost = true;
			ShowInTaskbar = false; //You don't want your window to appear in taskbar

			//do NOT attach any events on this window or add button which will block the Drop event
			Width = ((FrameworkElement)dragItem).ActualWidth;
			Height = ((FrameworkElement)dragItem).ActualHeight;
			Rectangle rect = new Rectangle()
			{
				Width = ((FrameworkElement)dragItem).ActualWidth,
				Height = ((FrameworkElement)dragItem).ActualHeight,
				Fill = new VisualBrush(dragItem) { Opacity = 0.8 }
			};

			Content = rect;

			Helpers.InterceptMouse.InstallMouseHook();
			Helpers.InterceptMouse.MouseLeftButtonUp += InterceptMouse_MouseLeftButtonUp;

			// Polls every 10 ms at Send priority, so the preview keeps tracking the cursor while
			// DoDragDrop's loop holds input.
			timer = new DispatcherTimer(new TimeSpan(0, 0, 0, 0, 10),
									DispatcherPriority.Send,
									(sender, e) => { UpdateWindowLocation(); },
									Dispatcher
									);
			timer.Start();
		}

		private void InterceptMouse_MouseLeftButtonUp(object sender, EventArgs e)
		{
			try
			{
				//Must put the Close method in Try/Catch block!!
				//There are some circumstances when dragging across windows
				//the drag window will capture exceptions.
				Close();
			}
			catch
			{
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			// Removing the hook on close stops the process-wide mouse interception from outliving
			// the preview.
			Helpers.InterceptMouse.MouseLeftButtonUp -= InterceptMouse_MouseLeftButtonUp;
			timer.Stop();
			Helpers.InterceptMouse.UninstallMouseHook();
		}

		public void UpdateWindowLocation()
		{
			if (IsVisible)
			{
				// Centres the window on the cursor; for a 200 by 40 item at mouse (500, 300) the
				// window sits at (400, 280).
				Left = Helpers.InterceptMouse.CurrentMouseLocation.X - (ActualWidth / 2);
				Top = Helpers.InterceptMouse.CurrentMouseLocation.Y - (ActualHeight / 2);
			}
		}

	}
}
