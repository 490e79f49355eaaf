/*
 * Maps each LanguageType value to a culture, a display name written in that language and a flag
 * image from the project resources. GetName calls the static GetNameAndImage and keeps only the
 * name, so a language's name and flag both come from one switch. Any value without its own case,
 * English included, falls back to English in both CreateCulture and GetNameAndImage.
 */
using System.Drawing;
using System.Globalization;

using MicroSpirometerApp.Properties;

namespace MicroSpirometer.Region
{
    public class LanguageNameProvider
    {
        public string GetName( LanguageType type )
        {
            string languageName;
            Image flagImage;

            // GetNameAndImage assigns both out values on every path, so flagImage is always set
            // here and is simply discarded.
            GetNameAndImage( type, out languageName, out flagImage );
            return languageName;
        }

        public CultureInfo CreateCulture( LanguageType language )
        {
            CultureInfo info;

            // Most cases use neutral culture names; Chinese alone uses the region-specific "zh-CN"
            // culture.
            switch ( language )
            {
                case LanguageType.English:    info = new CultureInfo( "en" ); break;
                case LanguageType.French:     info = new CultureInfo( "fr" ); break;
                case LanguageType.Dutch:      info = new CultureInfo( "nl" ); break;
                case LanguageType.German:     info = new CultureInfo( "de" ); break;
                case LanguageType.Spanish:    info = new CultureInfo( "es" ); break;
                case LanguageType.Portuguese: info = new CultureInfo( "pt" ); break;
                case LanguageType.Polish:     info = new CultureInfo( "pl" ); break;
                case LanguageType.Italian:    info = new CultureInfo( "it" ); break;
                case LanguageType.Russian:    info = new CultureInfo( "ru" ); break;
                case LanguageType.Chinese:    info = new CultureInfo( "zh-CN" ); break;
                // An unlisted LanguageType falls back to English, so this method returns a usable
                // culture rather than throwing.
                default:                      info = new CultureInfo( "en" ); break;
            }

            return info;
        }

        /// <summary>
        /// Each branch assigns both out parameters before returning, as C# requires; English has no
        /// case of its own and is reached through default.
        /// </summary>
        public static void GetNameAndImage( LanguageType lang, out string text, out Image image )
        {
            switch ( lang )
            {
                case LanguageType.French:     image = Resources.France; text = "Francais"; return;
                case LanguageType.Dutch:      image = Resources.Netherlands; text = "Nederlands"; return;
                case LanguageType.German:     image = Resources.Germany; text = "Deutsch"; return;
                case LanguageType.Spanish:    image = Resources.Spain; text = "Español"; return;
                case LanguageType.Portuguese: image = Resources.Portugal; text = "Português"; return;
                case LanguageType.Polish:     image = Resources.Poland; text = "Polski"; return;
                case LanguageType.Italian:    image = Resources.Italy; text = "Italiano"; return;
                case LanguageType.Chinese:    image = Resources.China; text = "中文"; return;
                case LanguageType.Russian:    image = Resources.Russian_Federation; text = "Русский"; return;
                default:                      image = Resources.English_UK; text = "English"; return;
            }
        }
    }
}
