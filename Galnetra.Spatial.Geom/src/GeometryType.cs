namespace Galnetra.Spatial.Geom
{
	/// <summary>
	/// Specifies the type of the Geometry
	/// </summary>
	public enum GeometryType
	{
		/// <summary>
		/// The geometry has no value
		/// </summary>
		None = 0,
		/// <summary>
		/// The geometry type is unknown
		/// </summary>
		Unknown = 1,

		/// <summary>
		/// The geometry is a point
		/// </summary>
		Point = 2,
		/// <summary>
		/// The geometry is a LineString
		/// </summary>
		LineString = 3,
		/// <summary>
		/// The geometry is a Polygon
		/// </summary>
		Polygon = 4,

		/// <summary>
		/// The geometry is a Text
		/// </summary>
		Text = 5,

		/// <summary>
		/// The geometry is a Symbol
		/// </summary>
		Symbol = 6,

		/// <summary>
		/// The geometry is a MultiPoint
		/// </summary>
		MultiPoint = 7,

		/// <summary>
		/// The geometry is a MultiLineString
		/// </summary>
		MultiLineString = 8,

		/// <summary>
		/// The geometry is a MultiPolygon
		/// </summary>
		MultiPolygon = 9,

		/// <summary>
		/// The geometry is a GeometryCollection
		/// </summary>
		GeometryCollection = 10
	}
}
