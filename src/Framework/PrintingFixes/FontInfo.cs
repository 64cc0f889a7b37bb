namespace VALNEVIK.Huxley.RF.Framework.PrintingFixes
{
    /// <summary>
    /// One font value read from a registry key. Path, value name and file name are enough to find
    /// that entry again during repair.
    /// </summary>
    internal class FontInfo
    {
        /// <summary>
        /// e.g. @"SOFTWARE\Microsoft\Windows\CurrentVersion\Fonts";
        /// </summary>
        public string RegistryKeyPath { get; set; }

        /// <summary>
        /// Repairing involves deleting ALL fonts in this registry path and resetting the service
        /// </summary>
        public bool IsCorrupt { get; set; }

        /// <summary>
        /// e.g. 'Arial Black (TrueType)'
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// e.g. 'ARIBL0.TTF'
        /// </summary>
        public string Value { get; set; }

        public FontInfo()
        { }

    }
}
