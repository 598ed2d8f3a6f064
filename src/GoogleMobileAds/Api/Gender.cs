namespace GoogleMobileAds.Api
{
  /// <summary>
  /// An enum for specifying a user's gender.
  /// </summary>
  public enum Gender
  {
    /// <summary>
    /// Use value Gender.Unknown to indicate that the Gender was not specified for the user.
    /// </summary>
    Unknown,

    /// <summary>
    /// Use value Gender.Male to indicate the user is male.
    /// </summary>
    Male,

    /// <summary>
    /// Use value Gender.Female to indicate the user is female.
    /// </summary>
    Female,
  }
}
