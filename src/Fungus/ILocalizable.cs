namespace Fungus
{
    /// <summary>
    /// Makes an object work with Fungus localization.
    /// </summary>
    public interface ILocalizable
    {
        string GetStandardText();

        void SetStandardText(string standardText);

        string GetDescription();

        /// <summary>
        /// Identifies this object's text in localization data, so changing it loses existing
        /// entries.
        /// </summary>
        string GetStringId();
    }
}
