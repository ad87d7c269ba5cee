/*
 * Page-change listener that keeps a PageIndicator's active dot matched to a ViewPager's page. Only
 * page selection is handled, and the scroll callbacks are empty. On selection it reads the pager's
 * CurrentItem, not the given position, and does nothing if the pager or the indicator is null.
 */
using System;
using AndroidX.ViewPager.Widget;
using Creuna.MonoDroid.PageHelper;

namespace CydeRo.UI.Droid
{
    public class RecipeLargeContainerViewItemPageChangeListener : Java.Lang.Object, ViewPager.IOnPageChangeListener
    {
        private readonly ViewPager _pager;
        private readonly PageIndicator _pageIndicator;

        public RecipeLargeContainerViewItemPageChangeListener(ViewPager pager, PageIndicator pageIndicator)
        {
            _pager = pager;
            _pageIndicator = pageIndicator;
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        public void OnPageScrollStateChanged(int state)
        {
        }

        public void OnPageSelected(int position)
        {
            if (_pageIndicator is not null && _pager is not null)
            {
                _pageIndicator.ActiveDot = _pager.CurrentItem;
            }
        }
    }
}
