/*
 * Scans registry fonts, keeps those marked corrupt in a static list, and lets Resolve pass that
 * list to the repair routine. Resolve does nothing until CheckForIssue has run at least once.
 */
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.Huxley.RF.Framework.PrintingFixes
{
    public class WpfPrintingIssueResolver
    {
        private static IEnumerable<FontInfo> _corruptFonts;
        public static bool CheckForIssue()
        {
            // ToList captures the scan once, so Any and a later Resolve use the same result
            // without rescanning.
            _corruptFonts = WindowsFontsUtility.ScanAllRegistryFonts().Where(f => f.IsCorrupt).ToList();
            return _corruptFonts.Any();
        }

        public static void Resolve()
        {
            if (_corruptFonts!=null)
            {
                WindowsFontsUtility.FixRegistryFonts(_corruptFonts);
            }
        }

    }
}
