/*
 * Declares the Chartboost SDK enumerations for click errors, level types, personal-data consent
 * and status bar behavior.
 */
namespace ChartboostSDK
{
    public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal
    }

    public enum CBLevelType
    {
        /// <summary>
        /// Level types start at 1, so the default zero value of this enum names no member.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA = 2,
        CHARACTER_LEVEL = 3,
        OTHER_SEQUENTIAL = 4,
        OTHER_NONSEQUENTIAL = 5
    }

    public enum CBPIDataUseConsent
    {
        Unknown = -1,
        NoBehavioral = 0,
        YesBehavioral = 1
    }

    public enum CBStatusBarBehavior
    {
        Ignore,
        RespectButtons,
        Respect
    }
}
