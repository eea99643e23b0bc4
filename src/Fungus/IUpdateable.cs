namespace Fungus
{
    /// <summary>
    /// Ability for an object to updated if its data model has changed.
    /// </summary>
    interface IUpdateable
    {
        /// <summary>
        /// Gets both versions so an implementation can migrate its data from oldVersion up to
        /// newVersion.
        /// </summary>
        void UpdateToVersion(int oldVersion, int newVersion);
    }
}
