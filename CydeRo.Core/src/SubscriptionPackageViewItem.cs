/*
 * Wraps a store package for display in the subscription list. It derives title, price, per-month
 * price, trial length and billing cycle text from the package's subscription and trial periods.
 * Yearly periods are expressed in months and trial periods in whole weeks, and the package itself
 * is kept for purchasing.
 */
using System;
using MvvmCross.Core.ViewModels;
using QuasaDex.RevenueCat.Core;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class SubscriptionPackageViewItem : ViewItem
    {
        protected readonly INMRCPackage _package;

        public INMRCPackage PackageReference
        {
            get
            {
                return _package;
            }
        }

        public string ProductIdentifier
        {
            get
            {
                return _package.ProductIdentifier;
            }
        }

        public bool IsBestseller { get; }

        public string Title
        {
            get
            {
                switch (_package.SubscriptionInfo.Unit)
                {
                    case NMRCSubscriptionPeriod.Month:
                        return string.Format("{0} {1}", _package.SubscriptionInfo.Number, NMResources.GetString("BuySubscriptionMonth"));
                    case NMRCSubscriptionPeriod.Year:
                        // Yearly packages are shown in months: a 1-year package gives 12 followed
                        // by the plural month string.
                        return string.Format("{0} {1}", 12 * _package.SubscriptionInfo.Number, NMResources.GetString("BuySubscriptionMonths"));
                    default:
                        return "--"; //Should never be this case
                }
            }
        }

        public string PriceText
        {
            get
            {
                return string.Format("{0} {1}", _package.CurrencySymbol, Math.Round(_package.Price, 2));
            }
        }

        public string Description
        {
            get
            {
                switch (_package.SubscriptionInfo.Unit)
                {
                    case NMRCSubscriptionPeriod.Month:
                        // Monthly packages get a single space instead of a per-month price line.
                        return " ";
                    case NMRCSubscriptionPeriod.Year:
                        // The price is divided by the number of months in the period and rounded
                        // to two decimals: 59.99 for one year gives 59.99 / 12 = 4.999…, shown as
                        // 5.
                        return string.Format("{0} {1} / {2}", _package.CurrencySymbol, Math.Round(_package.Price / (12 * _package.SubscriptionInfo.Number), 2), NMResources.GetString("BuySubscriptionMonth"));
                    default:
                        return "--"; //Should never be this case
                }
            }
        }

        public string TrialPeriodText
        {
            get
            {
                if (_package.TrialInfo != null)
                {
                    // Trial lengths are converted to whole weeks; a unit not listed below leaves
                    // amount at 0.
                    var amount = 0;

                    switch (_package.TrialInfo.Unit)
                    {
                        case NMRCSubscriptionPeriod.Day:
                            // Integer division truncates: 3 days gives 0 weeks, 10 days gives 1
                            // and 14 days gives 2.
                            amount = _package.TrialInfo.Number/7;
                            break;
                        case NMRCSubscriptionPeriod.Week:
                            amount = _package.TrialInfo.Number;
                            break;
                        case NMRCSubscriptionPeriod.Month:
                            // Months and years use fixed factors of 4 and 52 weeks, so a 1-month
                            // trial shows as 4 weeks.
                            amount = _package.TrialInfo.Number * 4;
                            break;
                        case NMRCSubscriptionPeriod.Year:
                            amount = _package.TrialInfo.Number * 52;
                            break;
                    }

                    // Exactly one week uses the singular string. Every other amount, including 0,
                    // is put into the plural string by replacing {X}.
                    if (amount == 1)
                    {
                        return NMResources.GetString("BuySubscription1WeekTrial");
                    }
                    else
                    {
                        return NMResources.GetString("BuySubscriptionXWeeksTrial").Replace("{X}", amount.ToString());
                    }
                }
                else
                {
                    // A package without trial info gets the no-trial text.
                    return NMResources.GetString("BuySubscriptionNoTrial");
                }
            }
        }

        public string BillingCycleText
        {
            get
            {
                switch (_package.SubscriptionInfo.Unit)
                {
                    case NMRCSubscriptionPeriod.Month:
                        return NMResources.GetString("BuySubscriptionMonthlyCycle");
                    case NMRCSubscriptionPeriod.Year:
                        return NMResources.GetString("BuySubscriptionYearlyCycle");
                    default:
                        return "--"; //Should never be this case
                }
            }
        }

		public IMvxCommand ItemClickCommand
		{
			get;
			set;
        }

        #region Lifecycle

        public SubscriptionPackageViewItem(INMRCPackage package, bool isBestseller)
        {
            _package = package;
            IsBestseller = isBestseller;
        }

        #endregion
    }
}
