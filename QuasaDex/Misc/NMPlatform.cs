namespace QuasaDex.Misc.Core
{
    public enum NMPlatform
    {
        Android,
        iOS,
        Ios = iOS
    }

    /// <summary>
    /// The answer to a confirmation alert. Callers name the confirming answer in several ways;
    /// those are aliases of Confirm.
    /// </summary>
    public enum NMConfirmationAlertResult
    {
        Cancel,
        Confirm,
        Confirmed = Confirm,
        OK = Confirm,
        Yes = Confirm
    }
}
