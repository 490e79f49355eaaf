/*
 * Two enums choose the field order and the separator character used for short date strings.
 */
namespace FenvoRo.Common.DateFormatting {
    public enum DateDisplayFormat {
        European,
        American,
        Universal
    }

    public enum DateDisplaySeperator {
        Slash,
        Dash,
        Dot
    }
}
