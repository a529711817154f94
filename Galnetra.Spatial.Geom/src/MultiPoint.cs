using System;
using System.Text;

namespace Galnetra.Spatial.Geom
{
	/// <summary>
	/// @~english
	/// A composite geometry made out of multiple Points
	/// @~chinese
	/// 含有多个多点的复合几何对象
	/// </summary>
	public class MultiPoint : Geometry
	{
		#region Fields

		private Coordinate[] m_pts;

		#endregion

		#region Constructors
		/// <summary>
		/// @~english
		/// Creates an instance of this class
		/// @~chinese
		/// 构造函数
		/// </summary>
		/// <param name="pts">Point[]</param>
		public MultiPoint(Coordinate[] pts)
		{
			// The array is kept without copying, so later changes to it do not update the
			// envelope.
			m_pts = pts;
			m_env = new Envelope(pts);
		}
		#endregion

		#region Properties
		/// <summary>
		/// @~english
		/// Gets the coordinates that make up this MultiPoint
		/// @~chinese
		/// 获取此 MultiPoint 的组成点
		/// </summary>
		public Coordinate[] Coordinates
		{
			get { return m_pts; }
		}

		#endregion

		#region Methods
		/// <summary>
		/// @~english
		/// Gets the point at the given index
		/// @~chinese
		/// 按索引获取点
		/// </summary>
		/// <param name="idx"></param>
		public Point this[int idx]
		{
			get
			{
				// Each access builds a new Point, so changes to it do not reach the stored
				// coordinate.
				if (m_pts != null && idx >= 0 && idx < m_pts.Length)
					return new Point(m_pts[idx]);

				return null;
			}
		}

		/// <summary>
		/// @~english
		/// Gets the number of points in this MultiPoint
		/// @~chinese
		/// 获取此 MultiPoint 中点的个数
		/// </summary>
		public override int NumGeometries
		{
			get { return m_pts.Length; }
		}

		/// <summary>
		/// @~english
		/// Gets if the Geometry is empty.
		/// @~chinese
		/// 获取此对象是否是空
		/// </summary>
		public override bool IsEmpty
		{
			// Only a null array is empty; a zero-length array reports not empty with zero points.
			get { return (m_pts == null); }
		}

		/// <summary>
		/// @~english
		/// Gets the number of points (vertexes) consituting this MultiPoint.
		/// @~chinese
		/// 获取此 MultiPoint 的点个数
		/// </summary>
		public override int NumPoints
		{
			// Throws if the array is null, even though IsEmpty reports that case.
			get { return m_pts.Length; }
		}

		/// <summary>
		/// @~english
		/// Returns true if any point equals p
		/// @~chinese
		/// 通过点 p 检索此对象
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public override bool Contains(Point p)
		{
			return Contains(p.Coordinate);
		}

		/// <summary>
		/// @~english
		/// Returns true if any point equals coordinate c
		/// @~chinese
		/// 通过坐标 c 检索此对象
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public override bool Contains(Coordinate c)
		{
			if (m_pts == null) return false;

			// Matching uses each coordinate's own Contains test against c.
			for (int i = 0; i < m_pts.Length; i++)
				if (m_pts[i].Contains(c))
					return true;

			return false;
		}

		/// <summary>
		/// @~english
		/// Clones the MultiPoint
		/// @~chinese
		/// 复制一份此对象
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			if (m_pts == null) return null;

			Coordinate[] pts = new Coordinate[m_pts.Length];
			// Array.Copy copies references, so the clone shares the Coordinate objects with this
			// one.
			Array.Copy(m_pts, pts, m_pts.Length);
			return new MultiPoint(pts);
		}

		/// <summary>
		/// @~english
		/// Gets the MultiPoint geometry type
		/// @~chinese
		/// 获取此对象的几何类型
		/// </summary>
		/// <returns></returns>
		public override GeometryType GetGeometryType()
		{
			return GeometryType.MultiPoint;
		}

		/// <summary>
		/// @~english
		/// Gets a string with the name of the MultiPoint
		/// @~chinese
		/// 获取此 MultiPoint 的名称
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Format("MultiPoint");
		}
		/// <summary>
		/// @~english
		/// Transforms a geometry from one coordinatesystem to another
		/// see also <see cref="ITransformation">interface ITransformation</see>
		/// @~chinese
		/// 转换坐标系
		/// 详见 <see cref="ITransformation">接口 ITransformation</see>
		/// </summary>
		/// <param name="trans"></param>
		/// <returns></returns>
		public override Geometry Transform(ITransformation trans)
		{
			// Throws if the array is null; a new envelope is built from the transformed
			// coordinates.
			Coordinate[] pts = new Coordinate[m_pts.Length];
			for (int i = 0; i < pts.Length; i++)
				pts[i] = trans.TransformCoord(m_pts[i]);
			return new MultiPoint(pts);
		}

		/// <summary>
		/// @~english
		/// Returns the MultiPoint as xml string
		/// @~chinese
		/// 转换为 xml 格式的字符串
		/// </summary>
		/// <returns></returns>
		public override string ToXml()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(100);
			sb.AppendLine("<MultiPoint>");
			// Each coordinate is written on its own line between the open and close tags.
			for (int j = 0; j < m_pts.Length; j++)
				sb.AppendLine(m_pts[j].ToXml());
			sb.AppendLine("</MultiPoint>");
			return sb.ToString();
		}
		#endregion
	}

}
