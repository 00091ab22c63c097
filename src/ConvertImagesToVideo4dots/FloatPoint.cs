/*
 * Mutable struct holding a pair of double coordinates, X and Y, copied by value.
 */
namespace ConvertImagesToVideo4dots
{
	#region Structs

	public struct FloatPoint
	{
		public double X;
		public double Y;
	}

	#endregion \ Structs
}
