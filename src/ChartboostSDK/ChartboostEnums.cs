namespace ChartboostSDK
{
	/// <summary>
	/// Represents the click error types that can be returned from the <see cref="DidClickInterstitialFailure"/> callback.
	/// </summary>
	public enum CBClickError : int
	{
		UriInvalid		= 0,	// URI passed in for openURL was invalid.
		UriUnrecognized	= 1,	// URI passed in for openURL was not recognized as a valid URL.
		AgeGateFailure	= 2,	// Age gate failed, user cannot go to url/store or download.
		Internal		= 3,	// Outdated internal error.
	}

    /// <summary>
    /// Values start at 1, so default(CBLevelType), which is 0, names no member.
    /// </summary>
    public enum CBLevelType : int
    {
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA = 2,
        CHARACTER_LEVEL = 3,
        OTHER_SEQUENTIAL = 4,
        OTHER_NONSEQUENTIAL = 5
    }
    /// <summary>
    /// Ignore is 0, so an unset value of this type means Ignore.
    /// </summary>
    public enum CBStatusBarBehavior : int
    {
        Ignore = 0,
        RespectButtons = 1,
        Respect = 2
    }
}
