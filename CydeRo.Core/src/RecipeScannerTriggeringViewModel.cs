/*
 * Event data for the scan service: ErrorStateChangedEventArgs says whether the scan error should
 * now be shown, and SomethingDetectedEventArgs carries the recipes found in one scan.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    public class ErrorStateChangedEventArgs : EventArgs
    {
        public ErrorStateChangedEventArgs(bool errorState)
        {
            ErrorState = errorState;
        }

        public bool ErrorState { get; private set; }
    }

    public class SomethingDetectedEventArgs : EventArgs
    {
        public SomethingDetectedEventArgs(IList<Recipe> recipes)
        {
            Recipes = recipes;
        }

        public IList<Recipe> Recipes { get; private set; }
    }
}
