namespace Novell.Collaboration.UX.ViewModel.SaveLocation
{
  /// <summary>
  /// The groups save locations are shown in, in display order.
  /// </summary>
  public enum LocationCategory
  {
    Recent,
    Personal,
    Online,
    Other,
  }
}
