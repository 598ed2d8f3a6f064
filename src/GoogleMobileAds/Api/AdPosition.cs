namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Enumerates screen positions.
  /// </summary>
  public enum AdPosition
  {
    /// <summary>
    /// Only a top or bottom screen edge can be chosen.
    /// </summary>
    Top,
    Bottom,
  }
}
