/*
 * Immutable rating summary. The constructor takes max before average, the reverse of the ToString
 * order.
 */
namespace Novell.Collaboration.Model.Impl
{
	public class RatingImpl : Rating
	{
		protected double _average;
		protected int _max;
		protected int _count;
		
		public RatingImpl( int max, double average, int count )
		{
			_average = average;
			_max = max;
			_count = count;
		}

		public double Average
		{
			get { return _average; }
		}
		
		public int Max
		{
			get { return _max; }
		}
		
		public int Count
		{
			get { return _count; }
		}
		
		public override string ToString()
		{
			// For example, RatingImpl(5, 4, 2) formats as "4 of 5 (2 ratings)".
			return string.Format( "{0} of {1} ({2} ratings)", _average, _max, _count );
		}
	}
}
