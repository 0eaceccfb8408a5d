namespace Globalization
{
    /// <summary>
    /// A form whose captions come from Globalization.GetText. ApplyLanguage writes them anew.
    /// </summary>
    public interface GlobalizationInterface
    {
        void ApplyLanguage();
    }
}
