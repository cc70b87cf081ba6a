namespace WelnoMex
{
    /// <summary>
    /// Holds the objects shared across the launcher.
    /// </summary>
    static class ObjectHolder
    {
        internal static GPLSManager m_GplsManager = null;
    }
}
