/*
 * A rating summary: the average score, the highest possible score and the number of ratings.
 */
namespace Novell.Collaboration.Model
{
	public interface Rating
	{
		double Average { get; }
		int    Max     { get; }
		int    Count   { get; }
	}
}
