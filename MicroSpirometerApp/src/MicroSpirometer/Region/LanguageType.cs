/*
 * Lists the supported interface languages, each with a fixed integer value from zero to nine.
 */
namespace MicroSpirometer.Region
{
public enum LanguageType
	{
        English=0,
        French=1,
        German=2,
        Dutch=3,
        Spanish=4,
        Portuguese=5,
        Polish=6,
        Italian=7,
        Chinese=8,
        Russian=9
	}
}
