namespace CydeRo.Core
{
    /// <summary>
    /// Takes an active and a total cooking time and formats them together.
    /// </summary>
    public interface INumberFormattingService
    {
        string GetTimeToCookString(int activeTimeToCook, int totalTimeToCook);
        string GetStringWithThousandsSeparator(int number);
    }
}
