namespace Galnetra.Spatial.Geom
{
	/// <summary>
	/// Transforms one cordinate to another
	/// </summary>
	public interface ITransformation
	{
		/// <summary>
		/// Transforms a point from one coordinate to another
		/// </summary>
		/// <param name="c">point to be transformed</param>
		/// <returns>transformed result</returns>
		Coordinate TransformCoord(Coordinate c);

		/// <summary>
		/// paramters of this transformaton
		/// </summary>
		string TransformParams { get; set;}
	}
}
