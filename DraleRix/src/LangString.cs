using System.Globalization;

namespace DraleRix
{
    /// <summary>
    /// Texts of the window in the user's language: Chinese for a zh UI culture, English otherwise.
    /// </summary>
    public class LangString
    {
        public string openInBrowser { get; set; }

        public LangString Init()
        {
            bool zh = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh";
            openInBrowser = zh ? "在浏览器中打开" : "Open in browser";
            return this;
        }
    }
}
