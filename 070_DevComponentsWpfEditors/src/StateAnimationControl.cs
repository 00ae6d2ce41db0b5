/*
 * Animates a change of its content by sliding or fading between a picture of the old content and
 * the live new content. StartStateTransition renders the control into a bitmap kept in _OldState.
 * After the caller changes the content, AnimateStateTransition moves the content with _NewOffset
 * and the picture with _OldOffset, or fades the content in. OnRender draws the picture behind the
 * content while it exists, and a count of running animations drops the picture once the last one
 * completes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Content control that animates a change of its content: StartStateTransition takes a
    /// picture of the content as it is, the caller changes the content, and
    /// AnimateStateTransition moves the picture out while the new content moves in, as
    /// AnimationType says.
    /// </summary>
    [DesignTimeVisible(false)]
    public class StateAnimationControl : ContentControl
    {
        private static readonly Duration AnimationDuration = new Duration(TimeSpan.FromMilliseconds(250));
        private ImageSource _OldState;
        /// <summary>
        /// Moves the picture drawn in OnRender; _NewOffset becomes the content's RenderTransform.
        /// </summary>
        private readonly TranslateTransform _OldOffset = new TranslateTransform();
        private readonly TranslateTransform _NewOffset = new TranslateTransform();
        /// <summary>
        /// Animations started and not yet completed; IsAnimating and the lifetime of the picture
        /// depend on it.
        /// </summary>
        private int _RunningAnimations;

        static StateAnimationControl()
        {
            // Clipping is on by default so the sliding content and picture are not drawn outside
            // the control.
            ClipToBoundsProperty.OverrideMetadata(typeof(StateAnimationControl), new FrameworkPropertyMetadata(true));
        }

        public static readonly DependencyProperty AnimationTypeProperty =
            DependencyProperty.Register("AnimationType", typeof(eStateAnimationType), typeof(StateAnimationControl),
                new UIPropertyMetadata(eStateAnimationType.ScrollFromRightToLeft));
        /// <summary>
        /// Gets or sets how the new content comes in.
        /// </summary>
        public eStateAnimationType AnimationType
        {
            get { return (eStateAnimationType)GetValue(AnimationTypeProperty); }
            set { SetValue(AnimationTypeProperty, value); }
        }

        /// <summary>
        /// Gets whether a transition is running.
        /// </summary>
        public bool IsAnimating
        {
            get { return _RunningAnimations > 0; }
        }

        /// <summary>
        /// Takes a picture of the current content; call it before the content changes.
        /// </summary>
        public void StartStateTransition()
        {
            // A control with no size takes no picture, so the next AnimateStateTransition just
            // returns.
            int width = (int)Math.Ceiling(ActualWidth), height = (int)Math.Ceiling(ActualHeight);
            if (width < 1 || height < 1)
                return;
            Point dpi = ColorHelper.GetResolution(this);
            // The pixel size follows the screen resolution so the picture stays sharp: 200 units
            // wide at 144 dpi gives 300 pixels.
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)(width * dpi.X / 96), (int)(height * dpi.Y / 96), dpi.X, dpi.Y, PixelFormats.Pbgra32);
            bitmap.Render(this);
            _OldState = bitmap;
        }

        /// <summary>
        /// Runs the transition from the picture taken by StartStateTransition to the current content.
        /// </summary>
        public void AnimateStateTransition()
        {
            // Without a picture or without content, the picture is dropped and the content simply
            // shows in its new state.
            UIElement content = VisualChildrenCount > 0 ? GetVisualChild(0) as UIElement : null;
            if (_OldState == null || content == null)
            {
                _OldState = null;
                return;
            }
            double width = ActualWidth, height = ActualHeight;
            double dx = 0, dy = 0;
            // dx or dy is where the new content starts: for right-to-left it begins one width to
            // the right while the picture leaves to the left. Types not listed keep both at 0.
            switch (AnimationType)
            {
                case eStateAnimationType.ScrollFromRightToLeft:
                case eStateAnimationType.SlideFromRightToLeft:
                    dx = width;
                    break;
                case eStateAnimationType.ScrollFromLeftToRight:
                case eStateAnimationType.SlideFromLeftToRight:
                    dx = -width;
                    break;
                case eStateAnimationType.ScrollUpwards:
                    dy = height;
                    break;
                case eStateAnimationType.ScrollDownards:
                    dy = -height;
                    break;
            }
            content.RenderTransform = _NewOffset;
            // Redraws so OnRender paints the picture behind the content.
            InvalidateVisual();
            if (AnimationType == eStateAnimationType.FadeIn)
            {
                // Fading runs the content's opacity from 0 to 1 over the unmoved picture.
                Animate(content, OpacityProperty, 0);
                return;
            }
            bool horizontal = dx != 0;
            DependencyProperty property = horizontal ? TranslateTransform.XProperty : TranslateTransform.YProperty;
            // The content moves from its offset to 0 while the picture moves from 0 to the
            // opposite side: at width 200 the content runs 200 to 0 and the picture 0 to -200.
            Animate(_NewOffset, property, horizontal ? dx : dy);
            Animate(_OldOffset, property, 0, horizontal ? -dx : -dy);
        }

        private void Animate(IAnimatable target, DependencyProperty property, double from, double to = double.NaN)
        {
            // With no end value given, opacity runs to 1 and offsets to 0. FillBehavior.Stop
            // returns each property to its base value when done; for the content that is the same
            // place, and the picture is gone by then.
            DoubleAnimation animation = new DoubleAnimation(from, double.IsNaN(to) ? (property == OpacityProperty ? 1 : 0) : to, AnimationDuration);
            animation.FillBehavior = FillBehavior.Stop;
            animation.Completed += AnimationCompleted;
            // Counted before the animation starts, so IsAnimating is true at once.
            _RunningAnimations++;
            target.BeginAnimation(property, animation);
        }

        private void AnimationCompleted(object sender, EventArgs e)
        {
            // Only the last completion of a transition drops the picture.
            if (--_RunningAnimations > 0)
                return;
            _OldState = null;
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (_OldState == null)
                return;
            // Drawn beneath the child content and shifted by the animated _OldOffset.
            drawingContext.PushTransform(_OldOffset);
            drawingContext.DrawImage(_OldState, new Rect(0, 0, ActualWidth, ActualHeight));
            drawingContext.Pop();
        }
    }
}
