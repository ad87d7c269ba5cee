/*
 * Custom layout showing text in a scroll view with an arrow indicator. It collapses to a height
 * that fits a minimum number of lines and expands to the parent's measured height. Construction
 * inflates the layout and reads XML attributes, then posts callbacks that measure the line count,
 * the collapsed height and the initial height once the views have been laid out. Tapping the
 * indicator sets ViewState, which runs a height animation; dragging it resizes the view directly
 * and snaps to expanded or collapsed on release. Throughout, the text's maximum line count is
 * recalculated from the visible scroll area so the text is cut at whole lines.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// The registered Java name lets layout XML reference this view as
    /// cydero.ui.droid.ExpandableTextView.
    /// </summary>
    [Register("cydero.ui.droid.ExpandableTextView")]
    public class ExpandableTextView : LinearLayout, View.IOnTouchListener, GestureDetector.IOnGestureListener
    {
        private ScrollView _scrollView;
        private TextView _tvExpandableText;
        private ImageView _ivExpandingIndicator;
        /// <summary>
        /// Logical state, read by DisplayInitialState, UpdateIndicatorImage and ToggleViewState.
        /// The ViewState setter changes it before animating, and animations and drags set it again
        /// when they reach an end.
        /// </summary>
        private State _state;
        private int _minimumNumberOfLines;
        /// <summary>
        /// Laid-out line count of the full text, captured in a posted callback; it stays 0 until
        /// that callback runs.
        /// </summary>
        private int _textLineCount;
        private GestureDetector _gestureDetector;
        /// <summary>
        /// Set while a drag is under way, so that the following Up event snaps the view to a final
        /// state.
        /// </summary>
        private bool _isManuallyExpandingOrCollapsing;

        private readonly int DefaultCollapsingMinNumberOfLines = 3;
        /// <summary>
        /// A released drag within 30 dp of the expanded height snaps to expanded; any other release
        /// collapses.
        /// </summary>
        private readonly int ExpandingAllowanceHeightInDp = 30 ;
        private readonly int ExpandingAllowanceHeightInPx;
        /// <summary>
        /// A value of -1 means not measured yet. GetTargetHeight caches the parent's measured
        /// height on first use and never refreshes it.
        /// </summary>
        private int _targetHeight = -1;

        public ExpandableTextView(Context context) : base(context)
        {
            ExpandingAllowanceHeightInPx = DpToPixels(ExpandingAllowanceHeightInDp);
            InitializeView(context, null);
        }

        public ExpandableTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ExpandingAllowanceHeightInPx = DpToPixels(ExpandingAllowanceHeightInDp);
            InitializeView(context, attrs);
        }

        public ExpandableTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            ExpandingAllowanceHeightInPx = DpToPixels(ExpandingAllowanceHeightInDp);
            InitializeView(context, attrs);
        }

        public ExpandableTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            ExpandingAllowanceHeightInPx = DpToPixels(ExpandingAllowanceHeightInDp);
            InitializeView(context, attrs);
        }

        /// <summary>
        /// Unlike the other constructors, this one does not call InitializeView.
        /// </summary>
        protected ExpandableTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            ExpandingAllowanceHeightInPx = DpToPixels(ExpandingAllowanceHeightInDp);
        }

        private void InitializeView(Context context, IAttributeSet attrs)
        {
            // Inflating with this view as root attaches the layout's children to this
            // LinearLayout, so the FindViewById calls below find them.
            var view = Inflate(context, Resource.Layout.expandable_text_view, this);
            _scrollView = view.FindViewById<ScrollView>(Resource.Id.scrollView);
            _tvExpandableText = view.FindViewById<TextView>(Resource.Id.tvContent);
            _ivExpandingIndicator = view.FindViewById<ImageView>(Resource.Id.ivArrow);

            // Attributes are applied before any posted work, so the callbacks see the final state,
            // minimum lines and text.
            ApplyAttributes(attrs);
            UpdateLineCountAndIndicatorVisibility();

            // Posting defers this work until layout, when the indicator's Height is known. The
            // collapsed height computed here is what DisplayInitialState uses for the Collapsed
            // case.
            _ivExpandingIndicator.Post(() =>
            {
                UpdateMinimumCollapsingHeight();

                DisplayInitialState();
            });

            _ivExpandingIndicator.SetOnTouchListener(this);

            _gestureDetector = new GestureDetector(context, this);

            UpdateIndicatorImage();

            _tvExpandableText.Post(DisplayInitialState);
        }

        /// <summary>
        /// With no XML attributes, the view starts collapsed with 3 minimum lines and the default
        /// up and down arrow drawables. Text, margins, padding and backgrounds then stay as the
        /// inflated layout defines them.
        /// </summary>
        private void ApplyAttributes(IAttributeSet attrs)
        {
            // Set default values
            if (attrs == null)
            {
                _state = State.Collapsed;
                _minimumNumberOfLines = DefaultCollapsingMinNumberOfLines;

                IndicatorImageResourceCollapseId = Resource.Drawable.ic_keyboard_arrow_up_black_48dp;
                IndicatorImageResourceExpandId = Resource.Drawable.ic_keyboard_arrow_down_black_48dp;

                return;
            }

            var ta = Context.ObtainStyledAttributes(attrs, Resource.Styleable.ExpandableTextView);

            ApplyState(ta);
            ApplyText(ta);
            ApplyTextAppearance(ta);
            ApplyTextStyles(ta);
            ApplyMinimumNumberOfLines(ta);
            ApplyIndicatorImages(ta);
            ApplyMargins(ta);
            ApplyPadding(ta);
            ApplyBackgrounds(ta);

            // The TypedArray is recycled only after every Apply helper has read from it.
            ta.Recycle();
        }

        private void ApplyState(TypedArray ta)
        {
            // The XML value is cast straight to State, so its integers must match Collapsed = 0
            // and Expanded = 1.
            _state = (State)ta.GetInt(Resource.Styleable.ExpandableTextView_state, (int)State.Collapsed);
        }

        private void ApplyText(TypedArray ta)
        {
            _tvExpandableText.Text = ta.GetString(Resource.Styleable.ExpandableTextView_text);
        }

        private void ApplyTextAppearance(TypedArray ta)
        {
            if (ta.HasValue(Resource.Styleable.ExpandableTextView_android_textAppearance))
            {
                var resId = ta.GetResourceId(Resource.Styleable.ExpandableTextView_android_textAppearance, -1);

                // SetTextAppearance(int) is available from API 23 (M); older versions need the
                // overload that takes a Context.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                {
                    _tvExpandableText.SetTextAppearance(resId);
                }
                else
                {
                    _tvExpandableText.SetTextAppearance(Context, resId);
                }
            }
        }

        private void ApplyTextStyles(TypedArray ta)
        {
            if (ta.HasValue(Resource.Styleable.ExpandableTextView_android_textColor))
            {
                SetTextColor(ta.GetColor(Resource.Styleable.ExpandableTextView_android_textColor, (int)Color.Black));
            }

            if (ta.HasValue(Resource.Styleable.ExpandableTextView_android_textSize))
            {
                // GetDimension returns pixels, which is why the TextSize setter uses
                // ComplexUnitType.Px.
                TextSize = ta.GetDimension(Resource.Styleable.ExpandableTextView_android_textSize, 0);
            }
        }

        private void ApplyMinimumNumberOfLines(TypedArray ta)
        {
            _minimumNumberOfLines = ta.GetInt(Resource.Styleable.ExpandableTextView_minimumNumberOfLines, DefaultCollapsingMinNumberOfLines);
        }

        private void ApplyIndicatorImages(TypedArray ta)
        {
            IndicatorImageResourceCollapseId = ta.GetResourceId(Resource.Styleable.ExpandableTextView_indicatorIconWhenCollapsed, Resource.Drawable.ic_keyboard_arrow_up_black_48dp);
            IndicatorImageResourceExpandId = ta.GetResourceId(Resource.Styleable.ExpandableTextView_indicatorIconWhenExpanded, Resource.Drawable.ic_keyboard_arrow_down_black_48dp);
        }

        private void ApplyMargins(TypedArray ta)
        {
            var textMargin = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_textMargin, 0);
            int textMarginStart, textMarginEnd, textMarginTop, textMarginBottom;

            // A non-zero uniform textMargin overrides the four per-side attributes, which are read
            // only when it is 0. The same rule applies to the indicator margins and to both
            // paddings below.
            if (textMargin == 0)
            {
                textMarginStart = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_textMarginStart, 0);
                textMarginEnd = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_textMarginEnd, 0);
                textMarginTop = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_textMarginTop, 0);
                textMarginBottom = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_textMarginBottom, 0);
            }
            else
            {
                textMarginBottom = textMarginTop = textMarginEnd = textMarginStart = textMargin;
            }

            SetTextMargin(textMarginStart, textMarginTop, textMarginEnd, textMarginBottom);

            var indicatorMargin = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_indicatorMargin, 0);
            int indicatorMarginStart, indicatorMarginEnd, indicatorMarginTop, indicatorMarginBottom;

            if (indicatorMargin == 0)
            {
                indicatorMarginStart = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_indicatorMarginStart, 0);
                indicatorMarginEnd = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_indicatorMarginEnd, 0);
                indicatorMarginTop = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_indicatorMarginTop, 0);
                indicatorMarginBottom = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_indicatorMarginBottom, 0);
            }
            else
            {
                indicatorMarginBottom = indicatorMarginTop = indicatorMarginEnd = indicatorMarginStart = indicatorMargin;
            }

            SetIndicatorMargin(indicatorMarginStart, indicatorMarginTop, indicatorMarginEnd, indicatorMarginBottom);
        }

        private void ApplyPadding(TypedArray ta)
        {
            var textPadding = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_textPadding, 0);
            int textPaddingStart, textPaddingEnd, textPaddingTop, textPaddingBottom;

            if (textPadding == 0)
            {
                textPaddingStart = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_textPaddingStart, 0);
                textPaddingEnd = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_textPaddingEnd, 0);
                textPaddingTop = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_textPaddingTop, 0);
                textPaddingBottom = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_textPaddingBottom, 0);
            }
            else
            {
                textPaddingBottom = textPaddingTop = textPaddingEnd = textPaddingStart = textPadding;
            }

            SetTextPadding(textPaddingStart, textPaddingTop, textPaddingEnd, textPaddingBottom);

            var indicatorPadding = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_indicatorPadding, 0);
            int indicatorPaddingStart, indicatorPaddingEnd, indicatorPaddingTop, indicatorPaddingBottom;

            if (indicatorPadding == 0)
            {
                indicatorPaddingStart = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_indicatorPaddingStart, 0);
                indicatorPaddingEnd = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_indicatorPaddingEnd, 0);
                indicatorPaddingTop = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_indicatorPaddingTop, 0);
                indicatorPaddingBottom = (int)ta.GetDimension(Resource.Styleable.ExpandableTextView_indicatorPaddingBottom, 0);
            }
            else
            {
                indicatorPaddingBottom = indicatorPaddingTop = indicatorPaddingEnd = indicatorPaddingStart = indicatorPadding;
            }

            SetIndicatorPadding(indicatorPaddingStart, indicatorPaddingTop, indicatorPaddingEnd, indicatorPaddingBottom);
        }

        private void ApplyBackgrounds(TypedArray ta)
        {
            if (ta.HasValue(Resource.Styleable.ExpandableTextView_textBackground))
            {
                TextBackground = ta.GetDrawable(Resource.Styleable.ExpandableTextView_textBackground);
            }

            if (ta.HasValue(Resource.Styleable.ExpandableTextView_indicatorBackground))
            {
                IndicatorBackground = ta.GetDrawable(Resource.Styleable.ExpandableTextView_indicatorBackground);
            }
        }

        private void UpdateMinimumCollapsingHeight()
        {
            MinimumCollapsingHeight = GetMinimumCollapsingHeight();
        }

        /// <summary>
        /// Sets the height for the current state: the collapsed height, or the cached target height
        /// when expanded. The maximum line count is posted so that it is computed after the new
        /// layout pass.
        /// </summary>
        private void DisplayInitialState()
        {
            var height = 0;

            switch (_state)
            {
                case State.Collapsed:
                    height = MinimumCollapsingHeight;
                    break;
                case State.Expanded:
                    height = GetTargetHeight();
                    break;
                default:
                    break;
            }

            LayoutParameters.Height = height;
            RequestLayout();
            UpdateIndicatorImage();

            _tvExpandableText.Post(UpdateMaxNumberOfLines);
        }

        /// <summary>
        /// Sums the line height times the minimum lines, the indicator's height when it is visible,
        /// the vertical margins and paddings of the children, and about 3 dp. For example, line
        /// height 50, 3 lines, indicator 40, margins 10, padding 20 and density 2 (6 px) give
        /// 150+40+10+20+6 = 226 px.
        /// </summary>
        private int GetMinimumCollapsingHeight()
        {
            // These casts require the scroll view and indicator to sit in a ConstraintLayout and
            // the text in a FrameLayout; any other parent type throws InvalidCastException.
            var scrollViewLayoutParams = (ConstraintLayout.LayoutParams)_scrollView.LayoutParameters;
            var tvExpandableTextLayoutParams = (FrameLayout.LayoutParams)_tvExpandableText.LayoutParameters;
            var ivExpandingIndicatorLayoutParams = (ConstraintLayout.LayoutParams)_ivExpandingIndicator.LayoutParameters;

            var heightTotalMargin = scrollViewLayoutParams.TopMargin + scrollViewLayoutParams.BottomMargin +
                                    tvExpandableTextLayoutParams.TopMargin + tvExpandableTextLayoutParams.BottomMargin +
                                    ivExpandingIndicatorLayoutParams.TopMargin + ivExpandingIndicatorLayoutParams.BottomMargin;

            var totalPadding = _scrollView.PaddingTop + _scrollView.PaddingBottom +
                               _tvExpandableText.PaddingTop + _tvExpandableText.PaddingBottom;

            var indicatorHeight = _ivExpandingIndicator.Visibility == ViewStates.Visible ? _ivExpandingIndicator.Height : 0;

            //Allow a small amount of empty space at the bottom.
            var minBottomSpace = DpToPixels(3.1f);

            return _tvExpandableText.LineHeight * _minimumNumberOfLines + indicatorHeight + heightTotalMargin + totalPadding + minBottomSpace;
        }

        /// <summary>
        /// Expansion starts from the current height but never below the collapsed height, so a
        /// height of 0 from before layout starts at MinimumCollapsingHeight.
        /// </summary>
        private int GetInitialHeightForExpanding()
        {
            var currentHeight = LayoutParameters.Height;
            return currentHeight <= MinimumCollapsingHeight ? MinimumCollapsingHeight : currentHeight;
        }

        /// <summary>
        /// Measures v at the parent's width with unbounded height, then animates its height from
        /// initialHeight toward the target height. Each frame recalculates the maximum lines, and
        /// at the end the state becomes Expanded with unlimited lines.
        /// </summary>
        private void Expand(View v, int initialHeight)
        {
            var matchParentMeasureSpec = View.MeasureSpec.MakeMeasureSpec(((View)v.Parent).Width, MeasureSpecMode.Exactly);
            var wrapContentMeasureSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);

            v.Measure(matchParentMeasureSpec, wrapContentMeasureSpec);

            var targetHeight = GetTargetHeight();
            v.Visibility = ViewStates.Visible;

            var a = new TransformationAnimation((float interpolatedTime) =>
            {
                // The height is target * t, floored at initialHeight, so early frames hold still.
                // For example, with target 1000 and initial 226, every frame below t of about 0.23
                // stays at 226.
                var height = (int)(targetHeight * interpolatedTime);

                if (height < initialHeight)
                {
                    height = initialHeight;
                }

                v.LayoutParameters.Height = height;
                v.RequestLayout();

                // The final state is applied on every frame with t above 0.95, not only on the
                // exact last frame.
                if (Math.Abs(interpolatedTime - 1) < 0.05)
                {
                    _tvExpandableText.SetMaxLines(int.MaxValue);
                    _state = State.Expanded;
                    UpdateIndicatorImage();
                }
                else
                {
                    UpdateMaxNumberOfLines();
                }
            });

            // The duration is the distance to travel converted to dp and used as milliseconds: 774
            // px at density 2 gives 387 ms. A target below the start height gives 0.
            var duration = targetHeight - initialHeight;

            if (duration < 0)
            {
                duration = 0;
            }

            a.Duration = (long)(duration / v.Context.Resources.DisplayMetrics.Density);

            v.StartAnimation(a);
        }

        /// <summary>
        /// The first call fixes the target at the parent's MeasuredHeight, and later size changes
        /// of the parent are not picked up.
        /// </summary>
        private int GetTargetHeight()
        {
            if (_targetHeight < 0)
            {
                _targetHeight = ((View)Parent).MeasuredHeight;
            }

            return _targetHeight;
        }

        /// <summary>
        /// Animates from the current measured height down toward minimumHeight and clamps there.
        /// The duration is the starting height in dp, used as milliseconds.
        /// </summary>
        private void Collapse(View v, int minimumHeight)
        {
            var initialHeight = v.MeasuredHeight;

            var a = new TransformationAnimation((interpolatedTime) =>
            {
                // The height is initial * (1 - t), clamped to minimumHeight. For example, with
                // initial 1000 and minimum 226, the view stays at 226 from t of about 0.77 onward.
                var height = initialHeight - (int)(initialHeight * interpolatedTime);

                if (height < minimumHeight)
                {
                    height = minimumHeight;
                }

                v.LayoutParameters.Height = height;
                v.RequestLayout();

                if (Math.Abs(interpolatedTime - 1) < 0.05)
                {
                    _state = State.Collapsed;
                    UpdateIndicatorImage();
                }

                // Unlike Expand, lines are recalculated on every frame including the last, so the
                // collapsed view keeps a limited line count.
                UpdateMaxNumberOfLines();
            })
            {
                Duration = (long)(initialHeight / v.Context.Resources.DisplayMetrics.Density)
            };

            v.StartAnimation(a);
        }

        // Update how many lines are shown (so that the expandable text does not overlap the text of the screen below).
        private void UpdateMaxNumberOfLines()
        {
            // Shows the lines that fit in the scroll view's on-screen height minus the vertical
            // paddings, or the whole text when it fits. For example, visible 400 px with paddings
            // 40 and line height 50 gives 360/50 = 7 lines; text of 5 lines (250 px) shows all 5.
            var lineHeight = _tvExpandableText.LineHeight;
            var maxHeight = lineHeight * _textLineCount;

            var parentVisibleFrameRect = new Rect();
            // GetGlobalVisibleRect reports only the part visible on screen, so the count follows
            // the current animated or dragged height.
            _scrollView.GetGlobalVisibleRect(parentVisibleFrameRect);

            var availableHeight = parentVisibleFrameRect.Height() - _scrollView.PaddingTop - _scrollView.PaddingBottom -
                                 _tvExpandableText.PaddingTop - _tvExpandableText.PaddingBottom;

            var numberOfLines = availableHeight > maxHeight ? _textLineCount : availableHeight / lineHeight;

            if (numberOfLines < 0)
            {
                numberOfLines = 1;
            }

            _tvExpandableText.SetMaxLines(numberOfLines);
        }

        /// <summary>
        /// LineCount is valid only after the text view has laid out the new text, hence the post;
        /// indicator visibility is refreshed together with it.
        /// </summary>
        private void UpdateLineCountAndIndicatorVisibility()
        {
            _tvExpandableText.Post(() =>
            {
                _textLineCount = _tvExpandableText.LineCount;

                UpdateIndicatorVisibility();
            });
        }

        private int DpToPixels(float dp)
        {
            return (int)(dp * (Resources.DisplayMetrics.Density));
        }

        private void UpdateIndicatorImage()
        {
            // Each state shows the icon configured for the opposite action: the collapse icon when
            // expanded and the expand icon when collapsed.
            _ivExpandingIndicator.SetImageResource(_state == State.Expanded ? IndicatorImageResourceCollapseId : IndicatorImageResourceExpandId);
        }

        // Decide whether to show or hide the indicator images:
        private void UpdateIndicatorVisibility()
        {
            // The indicator is hidden only when collapsed and the whole text already fits in the
            // minimum lines, for example 2 lines with a minimum of 3.
            _ivExpandingIndicator.Visibility = (ViewState == State.Collapsed && _textLineCount <= MinimumNumberOfLines) ? ViewStates.Gone : ViewStates.Visible;
        }

        public enum State
        {
            Collapsed,
            Expanded
        }

        /* Handling manual collapses and expands by dragging - able to smoothly reverse, to snap to final state if half-collapsed, etc.
         *
         */
        public bool OnTouch(View v, MotionEvent motionEvent)
        {
            // On release after a drag, a height within 30 dp of the target animates to expanded
            // and anything else animates to collapsed. The event is still passed to the gesture
            // detector afterwards.
            if (motionEvent.Action == MotionEventActions.Up && _isManuallyExpandingOrCollapsing)
            {
                if (Math.Abs(GetTargetHeight() - LayoutParameters.Height) < ExpandingAllowanceHeightInPx)
                {
                    ViewState = State.Expanded;
                }
                else
                {
                    ViewState = State.Collapsed;
                }

                _isManuallyExpandingOrCollapsing = false;
            }

            return _gestureDetector.OnTouchEvent(motionEvent);
        }

        /// <summary>
        /// OnDown must return true for the gesture detector to go on reporting scrolls and taps for
        /// this gesture.
        /// </summary>
        public bool OnDown(MotionEvent e) => true;

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;

        public void OnLongPress(MotionEvent e) { }

        public bool OnScroll(MotionEvent motionEvent, MotionEvent motionEvent1, float distanceX, float distanceY)
        {
            _isManuallyExpandingOrCollapsing = true;

            // The difference is measured from the gesture's initial down event to the current
            // event and is added to the current height.
            var differenceY = motionEvent1.GetY() - motionEvent.GetY();
            var estimatedHeight = (int)(LayoutParameters.Height + differenceY);

            // Dragging up shrinks the view, floored at MinimumCollapsingHeight; reaching that
            // floor marks it collapsed.
            if (differenceY < 0)
            {
                if (estimatedHeight < MinimumCollapsingHeight)
                {
                    estimatedHeight = MinimumCollapsingHeight;
                }

                LayoutParameters.Height = estimatedHeight;
                RequestLayout();

                if (estimatedHeight == MinimumCollapsingHeight)
                {
                    _state = State.Collapsed;
                    UpdateIndicatorImage();
                }

                UpdateMaxNumberOfLines();

                return true;
            }

            // Dragging down grows the view, capped at the target height; reaching the cap marks it
            // expanded and removes the line limit.
            if (differenceY > 0)
            {
                if (estimatedHeight > GetTargetHeight())
                {
                    estimatedHeight = GetTargetHeight();
                }
                else if (estimatedHeight < MinimumCollapsingHeight)
                {
                    estimatedHeight = MinimumCollapsingHeight;
                }

                LayoutParameters.Height = estimatedHeight;
                RequestLayout();

                if (estimatedHeight == GetTargetHeight())
                {
                    _tvExpandableText.SetMaxLines(int.MaxValue);
                    _state = State.Expanded;
                    UpdateIndicatorImage();
                }
                else
                {
                    UpdateMaxNumberOfLines();
                }

                return true;
            }

            // Movement with no vertical change is not consumed.
            return false;
        }

        public void OnShowPress(MotionEvent e) { }

        public bool OnSingleTapUp(MotionEvent e)
        {
            // A tap clears the drag flag so the Up handling in OnTouch does not snap as well, then
            // toggles the state with an animation.
            _isManuallyExpandingOrCollapsing = false;

            ToggleViewState();

            return true;
        }

        /**
         * Toggles the state of ExpandableTextView. If it is not collapsed, it will be collapsed.
         * If it is not expanded, it will be expanded.
         */
        public void ToggleViewState() => ViewState = (_state == State.Expanded) ? State.Collapsed : State.Expanded;

        /// <summary>
        /// Setting this property always starts an animation, even when the new value equals the
        /// current state. Collapsed animates down to MinimumCollapsingHeight; Expanded animates up
        /// from the current height or the collapsed height, whichever is larger.
        /// </summary>
        public State ViewState
        {
            get => _state;
            set
            {
                _state = value;

                switch (this._state)
                {
                    case State.Collapsed:
                        Collapse(this, MinimumCollapsingHeight);
                        break;
                    case State.Expanded:
                        Expand(this, GetInitialHeightForExpanding());
                        break;
                    default:
                        break;
                }
            }
        }

        /** Returns how many lines of text should be shown */
        public int GetMinimumNumberOfLines() => _minimumNumberOfLines;

        /** Sets the margin of text */
        public void SetTextMargin(int start, int top, int end, int bottom) => ((FrameLayout.LayoutParams)_tvExpandableText.LayoutParameters).SetMargins(start, top, end, bottom);

        /** Sets the padding of text */
        public void SetTextPadding(int start, int top, int end, int bottom) => _tvExpandableText.SetPadding(start, top, end, bottom);

        /** Sets the background of indicator images */
        public void SetIndicatorBackgroundResource(int resId) => _ivExpandingIndicator.SetBackgroundResource(resId);

        public void SetIndicatorBackgroundColor(Color color) => _ivExpandingIndicator.SetBackgroundColor(color);

        public void SetIndicatorPadding(int start, int top, int end, int bottom) => _ivExpandingIndicator.SetPadding(start, top, end, bottom);

        public void SetIndicatorMargin(int start, int top, int end, int bottom) => ((ConstraintLayout.LayoutParams)_ivExpandingIndicator.LayoutParameters).SetMargins(start, top, end, bottom);

        /// <summary>
        /// Animation that passes each frame's interpolated time, from 0 to 1, to a callback.
        /// WillChangeBounds returns true because the callback resizes the view during the
        /// animation.
        /// </summary>
        private class TransformationAnimation : Animation
        {
            private readonly Action<float> _onApplyTransformationAction;

            public TransformationAnimation(Action<float> onApplyTransformationAction)
            {
                _onApplyTransformationAction = onApplyTransformationAction;
            }

            protected override void ApplyTransformation(float interpolatedTime, Transformation t)
            {
                _onApplyTransformationAction?.Invoke(interpolatedTime);
            }

            public override bool WillChangeBounds() => true;
        }

        public string Text
        {
            get => _tvExpandableText.Text;
            set
            {
                _tvExpandableText.Text = value;
                // New text re-posts the line-count measurement; MinimumCollapsingHeight is not
                // recomputed here.
                UpdateLineCountAndIndicatorVisibility();
            }
        }

        public void SetText(int resId)
        {
            _tvExpandableText.SetText(resId);
            UpdateLineCountAndIndicatorVisibility();
        }

        public void SetTextColor(Color color) => _tvExpandableText.SetTextColor(color);

        public void SetTextColor(ColorStateList colors) => _tvExpandableText.SetTextColor(colors);

        public float TextSize
        {
            get => _tvExpandableText.TextSize;
            // The setter takes pixels, matching the value read from the textSize attribute.
            set => _tvExpandableText.SetTextSize(ComplexUnitType.Px, value);
        }

        public void SetTextBackgroundResource(int resId) => _scrollView.SetBackgroundResource(resId);

        public void SetTextBackgroundColor(Color color) => _scrollView.SetBackgroundColor(color);

        public Drawable TextBackground
        {
            get => _scrollView.Background;
            set => _scrollView.Background = value;
        }

        /** Returns how many lines of text should be shown */
        public int MinimumNumberOfLines
        {
            get => _minimumNumberOfLines;
            set
            {
                _minimumNumberOfLines = value;

                // The collapsed height is recomputed at once, and the indicator's Height counts as
                // 0 if this runs before layout.
                UpdateMinimumCollapsingHeight();
            }
        }

        public int IndicatorImageResourceCollapseId { get; set; }

        public int IndicatorImageResourceExpandId { get; set; }

        public Drawable IndicatorBackground
        {
            get => _ivExpandingIndicator.Background;
            set => _ivExpandingIndicator.Background = value;
        }

        // The minimum height the ExpandableTextView will collapse to (depends on minimumNumberOfLines, indicatorHeight, padding and margins).
        public int MinimumCollapsingHeight { get; private set; }
    }
}
