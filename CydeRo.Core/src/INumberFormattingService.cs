namespace CydeRo.Core
{
    /// <summary>
    /// Takes an active and an inactive cooking time and formats them together.
    /// </summary>
    public interface INumberFormattingService
    {
        string GetTimeToCookString(int activeTimeToCook, int inactiveTimeToCook);
        string GetStringWithThousandsSeparator(int number);
    }
}
