using System;
using System.Text;

namespace Galnetra.Spatial.Geom
{
	/// <summary>
	/// @~english
	/// A composite geometry made out of multiple LineStrings
	/// @~chinese
	/// 包含多个 LineString 的复合几何对象
	/// </summary>
	public class MultiLineString : Geometry
	{
		private LineString[] m_lines;

		/// <summary>
		/// @~english
		/// Constructor
		/// @~chinese
		/// 构造函数
		/// </summary>
		/// <param name="lines"></param>
		public MultiLineString(LineString[] lines)
		{
			// The caller's array is kept, not copied, so later changes to it show through
			// LineStrings but do not update the envelope.
			m_lines = lines;
			// The envelope is seeded from the first line, so an empty array throws here; every
			// line must have a usable Envelope.
			m_env = new Envelope(lines[0].Envelope);
			// Starting at index 1 avoids counting the first line twice; the result is the union
			// box, e.g. boxes (0,0)-(1,1) and (2,2)-(3,3) give (0,0)-(3,3).
			for (int i = 1; i < lines.Length; i++)
				m_env.Expand(lines[i].Envelope);
		}

		/// <summary>
		/// @~english
		/// Gets all LineStrings in the MultiLineString
		/// @~chinese
		/// 获取 MultiLineString 中的所有 LineString
		/// </summary>
		public LineString[] LineStrings
		{
			get { return m_lines; }
		}
		/// <summary>
		/// @~english
		/// Gets the number of the LineStrings
		/// @~chinese
		/// 获取 LineString 的个数
		/// </summary>
		public override int NumGeometries
		{
			get { return m_lines.Length; }
		}

		/// <summary>
		/// @~english
		/// Gets the LineString at the given index
		/// @~chinese
		/// 按索引获取 LineString
		/// </summary>
		/// <param name="idx"></param>
		/// <returns></returns>
		public LineString this[int idx]
		{
			get
			{
				// Out-of-range or missing data gives null rather than an exception, so callers
				// must check the result.
				if (m_lines != null && idx >= 0 && idx < m_lines.Length)
					return m_lines[idx];

				return null;
			}
		}

		/// <summary>
		/// @~english
		/// Gets if the MultiLineString is empty
		/// @~chinese
		/// 获取此 MultiLineString 是否为空
		/// </summary>
		public override bool IsEmpty
		{
			// Only a null array counts as empty; a zero-length array cannot reach here because the
			// constructor would already have failed.
			get { return (m_lines == null); }
		}
		/// <summary>
		/// @~english
		/// Gets the number of points in this MultiLineString
		/// @~chinese
		/// 获取此 MultiLineString 中点（结点）的个数
		/// </summary>
		public override int NumPoints
		{
			get
			{
				int num = 0;
				// Assumes a non-null array; the total is the sum over lines, e.g. lines of 3 and 4
				// points give 7.
				foreach (LineString line in m_lines)
					num += line.NumPoints;
				return num;
			}
		}

		/// <summary>
		/// @~english
		/// Returns true if any of the LineStrings in this MultiLineString contains point p
		/// @~chinese
		/// 通过点 p 检索是否此 MultiLineString 包含的任何一个 LineString
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public override bool Contains(Point p)
		{
			// Returns false on null instead of throwing, unlike NumPoints, Transform and ToXml.
			if (m_lines == null) return false;

			for (int i = 0; i < m_lines.Length; i++)
				if (m_lines[i].Contains(p))
					return true;

			return false;
		}

		/// <summary>
		/// @~english
		/// Returns true if any of the LineStrings in this MultiLineString contains the coordinate
		/// @~chinese
		/// 通过坐标检索是否此 MultiLineString 包含的任何一个 LineString
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public override bool Contains(Coordinate c)
		{
			Point p = new Point(c);
			return Contains(p);
		}

		/// <summary>
		/// @~english
		/// Clones the MultiLineString
		/// @~chinese
		/// 复制一份 MultiLineString
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// Null and zero length both return null here, since the constructor cannot build an
			// envelope from no lines.
			if (m_lines == null || m_lines.Length == 0) return null;

			LineString[] lines = new LineString[m_lines.Length];
			for (int i = 0; i < lines.Length; i++)
				lines[i] = (LineString)m_lines[i].Clone();

			return new MultiLineString(lines);
		}

		/// <summary>
		/// @~english
		/// Gets the MultiLineString geometry type
		/// @~chinese
		/// 获取此 MultiLineString 的几何类型
		/// </summary>
		/// <returns></returns>
		public override GeometryType GetGeometryType()
		{
			return GeometryType.MultiLineString;
		}

		/// <summary>
		/// @~english
		/// Gets a string with the name of the MultiLineString
		/// @~chinese
		/// 获取此 MultiLineString 的名称
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Format("MultiLineString");
		}

		/// <summary>
		/// @~english
		/// Transforms a geometry from one coordinatesystem to another
		/// see also <see cref="ITransformation">interface ITransformation</see>
		/// @~chinese
		/// 转换坐标系
		/// 参见 <see cref="ITransformation">接口 ITransformation</see>
		/// </summary>
		/// <param name="trans"></param>
		/// <returns></returns>
		public override Geometry Transform(ITransformation trans)
		{
			// Each line is transformed on its own and the envelope is rebuilt by the constructor
			// from the new coordinates.
			LineString[] lines = new LineString[m_lines.Length];
			for (int i = 0; i < lines.Length; i++)
				lines[i] = (LineString)m_lines[i].Transform(trans);

			return new MultiLineString(lines);

		}

		/// <summary>
		/// @~english
		/// Returns the MultiLineString as xml string
		/// @~chinese
		/// 转换成 xml 格式的字符串
		/// </summary>
		/// <returns></returns>
		public override string ToXml()
		{
			// The capacity is only an initial size; the builder grows for larger output.
			StringBuilder sb = new StringBuilder(1000);
			sb.AppendLine("<MultiLineString>");
			for (int i = 0; i < m_lines.Length; i++)
				sb.Append(m_lines[i].ToXml());
			sb.AppendLine("</MultiLineString>");
			return sb.ToString();
		}
	}
}
